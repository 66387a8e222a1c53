/*
 * Activates one scene-wired popup by index, through the INSTANCE that Awake sets.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 팝업 관리. popup_index 의 팝업을 띄운다.
/// </summary>
public class Popup_Manager : MonoBehaviour
{
    public static Popup_Manager INSTANCE;

    public List<GameObject> popup_list = new List<GameObject>();
    public int popup_index;
    public bool addfree_popupchk;

    void Awake()
    {
        INSTANCE = this;
    }

    /// <summary>
    /// Set popup_index first; it must index into popup_list.
    /// </summary>
    public void Popup_Push()
    {
        popup_list[popup_index].SetActive(true);
    }
}
