/*
 * Runs a 29:59 countdown between video ads and shows it in three GUIText objects found by name.
 * The state is kept in PlayerPrefs: StopVideoAds marks a running wait, VideoTime and the
 * VideoHour/Min/Sec snapshot record where the wait stood, and DAYONE with VideoCountInADay counts
 * videos per day. StartCountDown begins the wait, Update ticks it once a second, and
 * SetDataBeforeQuit saves a snapshot. ResumeTimer or checkVideoAvailability later subtract the
 * wall-clock time since that snapshot. When the wait ends, the day check runs and any open trailer
 * popup restarts.
 */
using UnityEngine;
using System;

public class VideoCallTimeManagerScr : MonoBehaviour 
{
	int m_hour;
	int m_second;
	int m_minute;
	
	
	bool TimeFlag;

	GameObject _TimeSecond;
	GameObject _TimeMinute;
	GameObject _TimeHour;
	
	GameObject _videoTrailor;
	/// <summary>
	/// Collects frame time so the countdown moves one step per full second.
	/// </summary>
	float m_timeCounter=0;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		ShowAndHideClock();
	}
	
	/// <summary>
	/// Starts the Timer.
	/// </summary>
	public void StartCountDown(){
		_TimeHour		= GameObject.Find("TimeHour");
		_TimeMinute		= GameObject.Find("TimeMinutes");
		_TimeSecond		= GameObject.Find("TimeSeconds");
		
		// Only the first start stamps VideoTime, so repeated calls keep the earlier stamp.
		if(PlayerPrefs.GetInt("StopVideoAds")==0){
			PlayerPrefs.SetInt("StopVideoAds",1);
			PlayerPrefs.SetString("VideoTime",DateTime.Now.ToString());
		}
		
		print("inside start count down");
		TimeFlag = true;
		// If at least one whole day has passed since DAYONE, the daily count resets and the day is
		// restamped; otherwise the count goes up by one. Either way the timer starts at 0:29:59.
		TimeSpan tThereForeDates = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("DAYONE"));
		if((int)tThereForeDates.TotalDays > 0){
			m_minute		= 29;
			m_second		= 59;
			m_hour			= 0;
			PlayerPrefs.SetInt("VideoCountInADay", 0);
			PlayerPrefs.SetString("DAYONE",DateTime.Now.ToString());
		}else{
			m_second		= 59;
			m_minute		= 29;
			if(m_minute>=60)
			{
				m_hour			= m_minute/60;
				m_minute		= m_minute%60;			
			}
			PlayerPrefs.SetInt("VideoCountInADay", PlayerPrefs.GetInt("VideoCountInADay")+1);
			print("Video counter is------->"+PlayerPrefs.GetInt("VideoCountInADay"));
		}
		
	}	
	
	
	void ShowAndHideClock(){
		if(TimeFlag){
			m_timeCounter+=Time.deltaTime;
			if(m_timeCounter>=1.0f){
				m_timeCounter = 0;
				m_second--;
				if(m_second>=0){
					if(_TimeSecond  != null &&_TimeMinute  != null &&_TimeHour != null)
					{
						_TimeSecond.GetComponent<GUIText>().text = string.Empty + m_second;
						_TimeMinute.GetComponent<GUIText>().text = string.Empty + m_minute+" :";
						_TimeHour.GetComponent<GUIText>().text = string.Empty + m_hour+" :";
					}
				}else if(m_second<0){
					m_second = 59;
					m_minute--;
					if(m_minute>=0){
						//show count down
						if(_TimeSecond  != null &&_TimeMinute  != null &&_TimeHour != null)
						{
							_TimeMinute.GetComponent<GUIText>().text = string.Empty + m_minute+" :";
							_TimeSecond.GetComponent<GUIText>().text = " "+ 59;
							_TimeHour.GetComponent<GUIText>().text = string.Empty + m_hour+" :";
						}
					}else if(m_minute<0){
						m_hour--;
						m_minute = 59;
						if(_TimeSecond  != null &&_TimeMinute  != null &&_TimeHour != null)
						{
							_TimeMinute.GetComponent<GUIText>().text = string.Empty + m_minute+" :";
							_TimeSecond.GetComponent<GUIText>().text = string.Empty + m_second;
							_TimeHour.GetComponent<GUIText>().text = string.Empty + m_hour+" :";
						}
					}
				}
			}
				
			// Completion tests only minutes and seconds. It stops ticking, runs the day check, and
			// restarts the trailer on the popup clone if one exists.
			if(m_minute<=0&&m_second<=0&&m_second <= 0){// complete.
				
				TimeFlag = false;
				
				checkForTheSameDay();
				//Restaring the video
				_videoTrailor = GameObject.Find("VideoAdsPopUp(Clone)");
				if(_videoTrailor!=null){
					_videoTrailor.GetComponent<VideoAddsManagerCs>().RestartTheTrailerFromBeg();
				}
				
			}
		}
	}
	
	/// <summary>
	/// Sets the data before the GameApplication quit.
	/// </summary>
	public void SetDataBeforeQuit(){
		// ResumeTimer and checkVideoAvailability subtract the seconds elapsed since this VideoTime
		// from these values.
		print("SetDataBeforeQuit Quting Time is====>"+m_hour+m_minute+m_second);
		PlayerPrefs.SetInt("VideoMin",m_minute);
		PlayerPrefs.SetInt("VideoSec",m_second);
		PlayerPrefs.SetInt("VideoHour",m_hour);
		PlayerPrefs.SetString("VideoTime",DateTime.Now.ToString());
	}
	
	/// <summary>
	/// Resumes the timer, after the GameApplication pause.
	/// </summary>
	public void ResumeTimer(){
		_TimeHour		= GameObject.Find("TimeHour");
		_TimeMinute		= GameObject.Find("TimeMinutes");
		_TimeSecond		= GameObject.Find("TimeSeconds");
		//get the difference btwn quiting time nad resuming time
		TimeSpan tThereForeDates = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("VideoTime"));
		
		int diff = (int)tThereForeDates.TotalSeconds;
		int tHour = PlayerPrefs.GetInt("VideoHour");
		int tMinutes = PlayerPrefs.GetInt("VideoMin");
		int tSec = PlayerPrefs.GetInt("VideoSec");
				
		// Gives the remaining seconds. For example, a saved 0:20:00 with 300 seconds elapsed gives
		// 1200 - 300 = 900.
		int total = tSec + tMinutes*60 + tHour*60*60 - diff;
		
		if(total <= 0){
			checkForTheSameDay();//check with the day
			PlayerPrefs.SetInt("StopVideoAds", 0);
			
			//Restaring the video	
			_videoTrailor = GameObject.Find("VideoAdsPopUp(Clone)");
			if(_videoTrailor!=null){
				_videoTrailor.GetComponent<VideoAddsManagerCs>().RestartTheTrailerFromBeg();
			}
			
			
		}else{
			// The remainder within the hour is split into minutes and seconds. 900 gives 0 hours,
			// 15 minutes and 0 seconds; 45 gives 0 minutes and 45 seconds.
			m_hour = total/60/60;
			m_minute = total % (60*60);
			
			if(m_minute >= 60){
				print("inside if ");
				m_second = m_minute % 60;
				m_minute = m_minute / 60;
			}else{
				print("inside else ");
				m_second = m_minute;
				m_minute = 0;
			}
			
			TimeFlag = true;
		}
				
	}
	
	/// <summary>
	/// Checks for the same day.
	/// </summary>
	void checkForTheSameDay(){
		// The cast drops partial days, so 23 hours counts as zero.
		if((int)(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("DAYONE"))).TotalDays > 0){
			PlayerPrefs.SetInt("VideoCountInADay",0);
			PlayerPrefs.SetString("DAYONE",DateTime.Now.ToString());
		}
	}
	
	/// <summary>
	/// Checks the video availability.
	/// </summary>
	public void checkVideoAvailability(){
		// Runs only while a wait is flagged. It clears the flag once no time remains, without
		// touching the display or the counter.
		if(PlayerPrefs.GetInt("StopVideoAds")==1){
			TimeSpan tThereForeDates = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("VideoTime"));
			int diff = (int)tThereForeDates.TotalSeconds;
			int tHour = PlayerPrefs.GetInt("VideoHour");
			int tMinutes = PlayerPrefs.GetInt("VideoMin");
			int tSec = PlayerPrefs.GetInt("VideoSec");
			int total = tSec + tMinutes*60 + tHour*60*60 - diff;
			print("total left seconds is-------->"+total);
			if(total<=0){
				PlayerPrefs.SetInt("StopVideoAds", 0);
			}
		}
	}
}
