/*
 * Builds native share sheets that carry a message and a screenshot, and shows them through the
 * plugin anchored at the last touch position. ShareApp and ShareScore both send completion to
 * finishedSharing, which only logs.
 */
using UnityEngine;

using VoxelBusters.NativePlugins;

public class brasania_NP_Sharing : MonoBehaviour
{
	#region Private Variables
	
	private string m_AppName					= "I.C.E Motor Racing";
	
	private string m_GoogleUrl					= "https://store.example/app-android";
	
	private string m_iTunesUrl					= "https://store.example/app-ios";
	#endregion
	
	
	#region Public Methods
	public void ShareApp ()
	{	
		ShareSheet _shareSheet				= new ShareSheet();
		_shareSheet.Text	 				= string.Format("Check out {0}:\n{1}", m_AppName, m_GoogleUrl);
		_shareSheet.AttachScreenShot		(); 
		NPBinding.UI.SetPopoverPointAtLastTouchPosition ();
		NPBinding.Sharing.ShowView			(_shareSheet, finishedSharing);
		
	}
	
	#endregion
	
	#region Private Methods
	
	/// <summary>
	/// The share result is ignored, so every sheet shown here ends with the same log line.
	/// </summary>
	private void finishedSharing(eShareResult _result)
	{
		Debug.Log("Done sharing");
	}
	
	#endregion
	
	public void ShareScore(){
		
		string _url = string.Empty;
		
		// The editor is checked first and takes the Android link. Any platform other than Android
		// or iPhone leaves the URL empty, so the message ends with no link.
		if(Application.isEditor) 
		{
			_url = m_GoogleUrl;
		} 
		else if(Application.platform == RuntimePlatform.Android) 
		{
			_url = m_GoogleUrl;
		} 
		else if(Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_url =  m_iTunesUrl;
		}
		
		ShareSheet _shareSheet				= new ShareSheet();
		_shareSheet.Text	 				= string.Format("Just scored {0} in {1}:\nGoogle Play:\n{2}", 1, m_AppName, _url);
		
		_shareSheet.AttachScreenShot		(); 
		// The anchor is set before ShowView so the sheet opens at the point last touched.
		NPBinding.UI.SetPopoverPointAtLastTouchPosition ();
		NPBinding.Sharing.ShowView(_shareSheet, finishedSharing);
	
	}
	
}
