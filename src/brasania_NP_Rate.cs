/*
 * Asks for an app review through the native plugin when RateMyApp is enabled in its settings;
 * otherwise it logs a reminder.
 */
using UnityEngine;

using VoxelBusters.NativePlugins;


public class brasania_NP_Rate : MonoBehaviour
{
	#region Public Methods

	public void RateNow ()
	{
		if(NPSettings.Utility.RateMyApp.IsEnabled)
		{
			NPBinding.Utility.RateMyApp.AskForReviewNow();
		}
		else 
		{
			Debug.Log("Enable RateMyApp feature in NPSettings.");
		}
	}
		
	#endregion
}
