using UnityEngine;
using System;

/// <summary>
/// Counts down to a fixed wall-clock end time, persisting seconds left each frame and destroying
/// itself at zero.
/// </summary>
public class TimerScript : MonoBehaviour
{
		DateTime mTimeLater;
		string timerFormatted;

		string m_sRemainTime;
		public TextMesh _TimerText;
		public TextMesh Message;
		// Use this for initialization
		void Start ()
		{
		}

		void OnEnable ()
		{
				String strAnim = GameString.Instance.GetString ("Orders.WaitMessage");
				// The localized text uses the literal NEWLINE as its line break marker.
				strAnim = strAnim.Replace ("NEWLINE", "\n");
				Message.text = strAnim;
		}
	
		public void SetTimeSpanAndStart (string pfString, int totalTime)
		{
				m_sRemainTime = pfString;
				int tempM = totalTime / 60;
				int tempS = totalTime % 60;
				// Using an absolute end time keeps the countdown correct even if frames are
				// skipped.
				mTimeLater = System.DateTime.Now.Add (new TimeSpan (0, 0, tempM, tempS));
		}
	
		public void TimerFn ()
		{
				double m_iTime = (mTimeLater - System.DateTime.Now).TotalSeconds; //Total remaining time in seconds
				TimeSpan t = TimeSpan.FromSeconds (m_iTime); //Converting total sec to minutes and seconds
				timerFormatted = string.Format ("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
				// Minutes are dropped from the text when under one minute, e.g. 75 seconds shows
				// "1 MIN 15 SEC", 45 shows "45 SEC".
				if (String.Format ("{0:D1}", (int)t.TotalMinutes) != "0") {
						timerFormatted = String.Format ("{0:D1}", (int)t.TotalMinutes) + " MIN " + String.Format ("{0:D2}", t.Seconds) + " SEC";
				} else {
						timerFormatted = String.Format ("{0:D2}", t.Seconds) + " SEC";
				}

				if ((m_iTime <= 0)) {
						_TimerText.text = "00:00";
						PlayerPrefs.SetInt (m_sRemainTime, 0);
						// Destruction is what OrderScript.Update watches to create the next order.
						Destroy (gameObject);
				} else {
						_TimerText.text = timerFormatted; //Applying the above formatted Time to the text object
						PlayerPrefs.SetInt (m_sRemainTime, (int)m_iTime);
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				TimerFn ();
		}
}
