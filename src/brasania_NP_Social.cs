/*
 * Wraps the plugin's game services. It authenticates the player in Start, shows and reports to the
 * leaderboard named by m_LB, and shows and unlocks achievements. Each callback only logs.
 */
using UnityEngine;

using VoxelBusters.NativePlugins;

public class brasania_NP_Social : MonoBehaviour
{
	/// <summary>
	/// Each Awake overwrites this, so with several instances the last one awoken wins. It stays
	/// null until any Awake runs.
	/// </summary>
	static brasania_NP_Social m_instance;

	public string	 	 m_LB								= string.Empty;
	
	#region Public Static Properties
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static brasania_NP_Social Instance {
		
		get {
			return m_instance;
		}
	}
	#endregion
	
	#region MonoBehaviuor methods
	
	void Awake() 
	{
		m_instance									= this;
	}

	private void Start ()
	{
		NPBinding.GameServices.Authenticate(onAuthenticate);
	}

	/// <summary>
	/// A successful login does nothing further; only failures are logged with their error text.
	/// </summary>
	private void onAuthenticate (bool _success, string _error)
	{
		if(_success)
		{
		}
		else {
			Debug.Log("NP - Authenticate "+ _error);
		}
	}
	
	#endregion

	#region Achievements / Goals / Leaderboards
	
	public void ShowLB(){
		NPBinding.GameServices.ShowLeaderboard(m_LB, onShowLbComplete);
	}

	private void onShowedAchievements(string _error){
		Debug.Log("NP SHOW ACHIEVEMENTS "+ _error);
	}
	
	public void ShowGoals()
	{
		NPBinding.GameServices.ShowAchievements(onShowedAchievements);
	}
		
	private void onShowLbComplete(string _error){
		Debug.Log("NP SHOW LB ERROR "+ _error);
	}
	
	public void UpdateLb(int _score)
	{
		NPBinding.GameServices.ReportScore(m_LB, _score, onScoreReported);
	}
	
	private void onScoreReported(bool _success, string _error){
		Debug.Log("NP Score reported "+ _success );
	}
	
	/// <summary>
	/// The achievement identifier is the level number as text, so level 3 reports achievement "3".
	/// </summary>
	public void UnlockAchievement(int _level){
		NPBinding.GameServices.ReportAchievement(_level.ToString(), onReportedAchievement);
	}
	
	private void onReportedAchievement(bool _success, string _error){
		Debug.Log("Reported Achievement " + _success + " " + _error);
	}

	#endregion
}
