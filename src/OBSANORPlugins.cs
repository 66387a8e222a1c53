public class OBSANORPlugins{
	public OBSANORPlugins()
	{
	}

	/// <summary>
	/// Static initializers run in textual order. IgaworksIOSFolder therefore reads RootFolder only
	/// if it stays declared below it.
	/// </summary>
	public static string RootFolder = "_OBSANOR_Plugins/" ;
	/// <summary>
	/// This is computed once as "_OBSANOR_Plugins/IgaworksUnityIOS/". Changing RootFolder later does
	/// not update it.
	/// </summary>
	public static string IgaworksIOSFolder = RootFolder+ "IgaworksUnityIOS/" ;
}
