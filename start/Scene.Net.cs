using UnityEngine;

public static partial class Scene
{
    /// <summary> The network managers on the Managers object: server requests, REST client, purchases. </summary>
    static void BuildNetwork(string serverUrl)
    {
        Managers.AddComponent<NetWorkManager>();
        SelreDexRest rest = Managers.AddComponent<SelreDexRest>();
        rest.m_ServerUrl = serverUrl;
        Managers.AddComponent<InAppPurchaser>();
    }
}
