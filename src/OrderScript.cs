/*
 * Manages one order slot. It builds a random order string, stores it in PlayerPrefs under per-slot
 * keys, and shows it either as a dog with a reference character or, while the slot waits, as a
 * clock with a countdown. SetOrderDetails writes the order and its coin value. PlaceOrder then
 * reads them back and builds the info object, the reference character dressed by
 * SetReferenceOrder, and the coin total. When a spawned countdown object destroys itself, Update
 * generates and places a fresh order for the same slot. An order string holds six comma-separated
 * numbers: the dog first, then dress, cap, glass, scarf and ball, where 0 means that item is
 * absent.
 */
using UnityEngine;
using System.Collections;

public class OrderScript : MonoBehaviour
{
		/// <summary>
		/// Number of comma-separated fields in an order string; SetOrderDetails fills indexes 1 to
		/// 5 after the dog value.
		/// </summary>
		private int m_iTotalItem = 6;
		private string m_sOrderDetail;

		private GameObject m_Character;
		private GameObject m_Btn;
		private GameObject m_CoinStar;
		public GameObject _TimerPrefab;
		private GameObject m_TimerObj;

		public GameObject _OrderInfoContainer;
		public GameObject _OrderInfoPrefab;
		private GameObject _OrderInfoObj;

		private int m_iOrderId;
		private int m_iLevel;
		public GameObject _GamePlayManager;
		/// <summary>
		/// Count of order slots; saved orders and coins use keys suffixed 1 through this value, and
		/// all of them are compared when avoiding duplicates.
		/// </summary>
		private int m_iTotalOrderToShow = 6;
		private int _RemainingTime = 120; // 2 minutes = 120
		/// <summary>
		/// Static, so every instance shares whichever values were last read from PlayerPrefs.
		/// </summary>
		private static float m_fScreenWidth;
		private static float m_fScreenHeight;
		/// <summary>
		/// Set when a countdown object is spawned; Update pairs it with that object's absence to
		/// detect that the countdown ran out.
		/// </summary>
		private bool m_bTimerStarted;
		/// <summary>
		/// Cleared by PlaceOrder or at the end of AnimateOrderObject; clearing it ends the wobble
		/// loops early.
		/// </summary>
		private bool m_bRotateAnim;
		// Use this for initialization

		void Start ()
		{
				m_fScreenWidth = PlayerPrefs.GetFloat ("winWidth");
				m_fScreenHeight = PlayerPrefs.GetFloat ("winHeight");
		}
	
		void OnEnable ()
		{
				m_iLevel = PlayerPrefs.GetInt ("level");
				m_fScreenWidth = PlayerPrefs.GetFloat ("winWidth");
				m_fScreenHeight = PlayerPrefs.GetFloat ("winHeight");
		}
		// Update is called once per frame
		void Update ()
		{
				// TimerScript destroys its own object at zero, so a set flag with a missing object
				// means the wait ended; the flag is cleared first so this block runs once.
				if (m_bTimerStarted && !m_TimerObj) {
						m_bTimerStarted = false;
						SetOrderDetails (m_iOrderId);
						PlaceOrder (m_iOrderId);
						// The order manager sits three levels up; only the selected slot shows its
						// info and timer visuals.
						int orderIdSelected = transform.parent.parent.parent.GetComponent<OrderManagerScript> ().GetSelectedOrderId ();
						if (m_iOrderId == orderIdSelected) {
								LoadSelectedObjectInfo (true);
						} else {
								LoadSelectedObjectInfo (false);
						}
				}
		}

		public void PlaceOrder (int orderVal)
		{
				m_iOrderId = orderVal;
				m_bRotateAnim = false;
				
				transform.parent.eulerAngles = new Vector3 (0f, 0f, 0f);

				// Removes the info object that an earlier placement of this slot created, found by
				// its name.
				if (GameObject.Find ("OrderInfo" + m_iOrderId)) {
						Destroy (GameObject.Find ("OrderInfo" + m_iOrderId));
				}

				string remainTimeStr = "RemainTimeFor" + m_iOrderId;
				// Reduces the stored wait by the time spent away before choosing which view to
				// show.
				UpdateRemainTime (remainTimeStr);

				// A positive stored wait means the slot is still waiting, so the clock and
				// countdown are shown instead of the order.
				if (PlayerPrefs.GetInt (remainTimeStr) > 0) {
						SetTimerForDeletedOrder ();
				} else {

						transform.localScale = new Vector3 (1.728f, 2.222f, 1f);
						string strDataOfOrder = "DataOfOrder" + m_iOrderId;
						string strData = PlayerPrefs.GetString (strDataOfOrder);
						string[] arr = strData.Split (',');
						// arr[0] is the dog value, so "2,3,0,1,0,0" loads texture Dog2 and tags
						// this object 2.
						string strTex = "Dog" + arr [0];
						renderer.material.mainTexture = (Texture2D)Resources.Load (strTex);

						tag = arr [0];

						_OrderInfoObj = (GameObject)Instantiate (_OrderInfoPrefab);
						_OrderInfoObj.name = "OrderInfo" + m_iOrderId;
						_OrderInfoObj.transform.parent = transform.parent.parent;
						_OrderInfoObj.transform.localScale = _OrderInfoObj.transform.parent.localScale;

						// The tag holds the dog value, so dog 2 loads character prefab index 1.
						LoadCharacterOnScreen (int.Parse (gameObject.tag) - 1);

						// Must follow LoadCharacterOnScreen, whose SetReferenceOrder call writes
						// the TotalItemCount read here.
						SetCoinAndStarValue ();
				}
		}

		private void UpdateRemainTime (string remainTimeStr)
		{
				// Seconds since the stored QuitTime; DateTime.Parse throws if that text is not a
				// date.
				double timeElapsedInSeconds = (System.DateTime.Now - System.DateTime.Parse (PlayerPrefs.GetString ("QuitTime"))).TotalSeconds;

				if (timeElapsedInSeconds > 0) {
						// Example: 90 stored with 30.7 seconds elapsed leaves 60; 200 seconds
						// elapsed gives -110, which is clamped to 0 below.
						PlayerPrefs.SetInt (remainTimeStr, PlayerPrefs.GetInt (remainTimeStr) - (int)timeElapsedInSeconds);

						if (PlayerPrefs.GetInt (remainTimeStr) < 0) {
								PlayerPrefs.SetInt (remainTimeStr, 0);
						}
				}
		}

		private void SetTimerForDeletedOrder ()
		{
				transform.localScale = new Vector3 (1.728f, 1.728f, 1f);
				renderer.material.mainTexture = (Texture2D)Resources.Load ("clock");

				//Timer
				string remainTimeStr = "RemainTimeFor" + m_iOrderId;
				// A missing or zero value restarts the full 120-second wait.
				if (PlayerPrefs.GetInt (remainTimeStr) > 0) {
						_RemainingTime = PlayerPrefs.GetInt (remainTimeStr);
				} else {
						_RemainingTime = 120;
				}

				// Written back so the countdown and later placements read the same key.
				PlayerPrefs.SetInt (remainTimeStr, _RemainingTime);
				InstantiateTimer (remainTimeStr, _RemainingTime);
		}

		public void InstantiateTimer (string str, int remainTime)
		{
				// Keeps one countdown per slot by destroying any previous one first.
				if (m_TimerObj) {
						Destroy (m_TimerObj);
				}

				m_TimerObj = (GameObject)Instantiate (_TimerPrefab);
				m_TimerObj.transform.parent = transform.parent.parent;
				m_TimerObj.transform.localScale = m_TimerObj.transform.parent.localScale;
				m_TimerObj.transform.localPosition = new Vector3 (3.65f, 1.15f, -2.26f);
				m_TimerObj.tag = m_iOrderId.ToString ();

				m_bTimerStarted = true;

				// TimerScript keeps rewriting the remaining seconds under this key and destroys
				// its object at zero, which Update then detects.
				m_TimerObj.GetComponent<TimerScript> ().SetTimeSpanAndStart (str, remainTime);
		}

		public void SaveData ()
		{
		}
	
		public void CreateOrderAfterTimeOver ()
		{
				SetOrderDetails (m_iOrderId);
		}

		public void SetOrderDetails (int orderVal)
		{
				m_iOrderId = orderVal;
				m_sOrderDetail = null;

				int maxRangeForDog = GetMaxRangeForDog ();
				// Random.Range with ints excludes the upper bound, so a max of 3 yields dog 1 or
				// 2.
				int randomValue = UnityEngine.Random.Range (1, maxRangeForDog);

				m_sOrderDetail = randomValue.ToString ();

				GamePlayManagerScript _GamePlayManagerScript = _GamePlayManager.GetComponent<GamePlayManagerScript> ();
				int limit = 0;

				for (int i=1; i<m_iTotalItem; i++) {
						// Each item slot is included with even odds; excluded slots append 0.
						bool isVisible = ((UnityEngine.Random.Range (0, 2)) == 1) ? true : false;
						if (!isVisible) {
								limit = 0;
						} else {

								if (i == 0) {
								} else if (i == 1) {
										limit = _GamePlayManagerScript._Dress.GetComponent<DressScript> ().TotalUnlockedDress (m_iLevel);
								} else if (i == 2) {
										limit = _GamePlayManagerScript._Cap.GetComponent<CapScript> ().TotalUnlockedCap (m_iLevel);
								} else if (i == 3) {
										limit = _GamePlayManagerScript._Glass.GetComponent<GlassScript> ().TotalUnlockedGlass (m_iLevel);
								} else if (i == 4) {
										limit = _GamePlayManagerScript._Scarf.GetComponent<ScarfScript> ().TotalUnlockedScarf (m_iLevel);
								} else if (i == 5) {
										limit = _GamePlayManagerScript._Ball.GetComponent<BallScript> ().TotalUnlockedBall (m_iLevel);
								}
								if (limit != 0) {
										// Picks an unlocked variant from 1 to limit inclusive; a
										// limit of 0 leaves the slot at 0 even when it was chosen.
										limit = UnityEngine.Random.Range (1, limit + 1);
								}

						}
						m_sOrderDetail = m_sOrderDetail + "," + limit.ToString ();
						// When CheckOrder counts five zero digits, as in "2,0,0,0,0,0", the order
						// is replaced by a fixed one with dog, dress and cap all set to 1.
						if (CheckOrder (m_sOrderDetail)) {
								m_sOrderDetail = "1,1,1,0,0,0";
						}
				}

				//Check if duplicate
				for (int i=1; i<m_iTotalOrderToShow+1; i++) {
						if (m_sOrderDetail == PlayerPrefs.GetString ("DataOfOrder" + i)) {
								SetOrderDetails (orderVal);
								break;
						} else if (i == m_iTotalOrderToShow) {
								string strDataOfOrder = "DataOfOrder" + orderVal;
								PlayerPrefs.SetString (strDataOfOrder, m_sOrderDetail);
						}
				}

				GetCoinAndStarValue (m_iLevel);
		}

		/// <summary>
		/// Counts '0' characters, skipping commas and the first character, which holds the dog
		/// value; returns true when there are exactly five.
		/// </summary>
		bool CheckOrder (string orderDetail)
		{
				int count = 0;
				for (int i=0; i<orderDetail.Length; i++) {
						if (orderDetail [i] == ',' || i == 0)
								continue;
						if (orderDetail [i] == '0') {
								count++;
						}
				}
				if (count == 5) {
						return true;
				}
				return false;
		}

		/// <summary>
		/// Exclusive upper bound for the dog draw: levels up to 5 give 3, 6 to 15 give 4, 16 to 25
		/// give 5, and above 25 give 6.
		/// </summary>
		int GetMaxRangeForDog ()
		{
				int maxRange = 3;
				if (m_iLevel > 25) {
						maxRange = 6;
				} else if (m_iLevel > 15) {
						maxRange = 5;
				} else if (m_iLevel > 5) {
						maxRange = 4;
				}
				return maxRange;
		}

		private void GetCoinAndStarValue (int level)
		{
				int _baseLimit = GetBaseValueOfCoinAtLevel (level);
				// The coin lies between three fifths of the base and the base, inclusive; a base
				// of 20 gives 12 to 20.
				int _lowerLimit = (_baseLimit * 3) / 5;

				if (m_iLevel > 40) {
						_lowerLimit = (_baseLimit * 3) / 5;
				}

				int _Coinval = UnityEngine.Random.Range (_lowerLimit, _baseLimit + 1);

				//Check if duplicate
				for (int i=1; i<m_iTotalOrderToShow+1; i++) {
						if (_Coinval == PlayerPrefs.GetInt ("CoinOfOrder" + i)) {
								GetCoinAndStarValue (level);
								break;
						} else if (i == m_iTotalOrderToShow) {
								string strCoinDataOfOrder = "CoinOfOrder" + m_iOrderId;
								PlayerPrefs.SetInt (strCoinDataOfOrder, _Coinval);
						}
				}		
		}

		/// <summary>
		/// Example: level 1 gives 20, level 45 gives (44/20)*2+20 = 24, level 130 gives 32+1 = 33,
		/// and level 150 gives 34+2 = 36.
		/// </summary>
		private int GetBaseValueOfCoinAtLevel (int level)
		{
				int baseValue = ((level - 1) / 20) * 2 + 20;
				if (120 < level && level <= 140) {
						baseValue++;
				} else if (140 < level) {
						baseValue += 2;
				}
				return baseValue;
		}

		private void StoreData (int maxLimit)
		{
				// Appends one value from 1 to maxLimit inclusive to the order string.
				int randomValue = UnityEngine.Random.Range (1, maxLimit + 1);
				m_sOrderDetail = m_sOrderDetail + "," + randomValue.ToString ();
		}

		private void SetReferenceOrder (GameObject m_Character)
		{
				string strOverridedVal = null;
				CharacterManagerScript charMgrScript = m_Character.GetComponent<CharacterManagerScript> ();
				// During tutorial loops 0 to 2, a fixed order replaces the saved one.
				if (PlayerPrefs.GetInt ("TutorialActive") == 1 && PlayerPrefs.GetInt ("TutorialLoop") == 0) {
						strOverridedVal = "1,1,2,0,0,0";
				} else if (PlayerPrefs.GetInt ("TutorialActive") == 1 && PlayerPrefs.GetInt ("TutorialLoop") == 1) {
						strOverridedVal = "1,2,1,0,0,0";
				} else if (PlayerPrefs.GetInt ("TutorialActive") == 1 && PlayerPrefs.GetInt ("TutorialLoop") == 2) {
						strOverridedVal = "1,1,1,0,0,0";
				} else {
						strOverridedVal = PlayerPrefs.GetString ("DataOfOrder" + m_iOrderId);
				}
				print ("SetReferenceOrder :  [m_iOrderId] = " + m_iOrderId + "[sOrder] = " + strOverridedVal);
				string[] arr = strOverridedVal.Split (',');
				PlayerPrefs.SetInt ("ORDERID", m_iOrderId);
				int dressCount = 0;
				PlayerPrefs.SetInt ("TotalItemCount", 0); //Set 0 initially
				// Index 0 is the dog and dresses nothing; each nonzero item index turns on its
				// renderer, sets its variant texture and is counted.
				for (int i=0; i<arr.Length; i++) {
						int val = int.Parse (arr [i]);
						if (val != 0) {
								if (i == 0) {
								} else if (i == 1) {
										charMgrScript._Dress.renderer.enabled = true;

										charMgrScript._Dress.GetComponent<DressScript> ().SetTexture (int.Parse (arr [i]));
										dressCount++;
								} else if (i == 2) {
										charMgrScript._Cap.renderer.enabled = true;
										charMgrScript._Cap.GetComponent<CapScript> ().SetTexture (int.Parse (arr [i]));
										dressCount++;
								} else if (i == 3) {
										charMgrScript._Glass.renderer.enabled = true;
										charMgrScript._Glass.GetComponent<GlassScript> ().SetTexture (int.Parse (arr [i]));
										dressCount++;
								} else if (i == 4) {
										charMgrScript._Scarf.renderer.enabled = true;
										charMgrScript._Scarf.GetComponent<ScarfScript> ().SetTexture (int.Parse (arr [i]));
										dressCount++;
								} else if (i == 5) {
										charMgrScript._Ball.renderer.enabled = true;
										charMgrScript._Ball.GetComponent<BallScript> ().SetTexture (int.Parse (arr [i]));
										dressCount++;
								}
						}
				}
				
				// Example: "2,3,0,1,0,0" enables the dress and glass and stores 2.
				PlayerPrefs.SetInt ("TotalItemCount", dressCount);
		}

		private void SetCoinAndStarValue ()
		{
				string strCoinDataOfOrder = "CoinOfOrder" + m_iOrderId;
				string _sData = PlayerPrefs.GetString ("DataOfOrder" + m_iOrderId);
				string[] charArr = _sData.Split (',');
				int multiple = 0;
				// Coin value times item count, so 15 coins with 2 items gives 30.
				multiple = PlayerPrefs.GetInt (strCoinDataOfOrder) * PlayerPrefs.GetInt ("TotalItemCount");
				_OrderInfoObj.GetComponent<OrderInfoScript> ().SetValuesForCoinStar (multiple);
		}

		public void ShowTimer ()
		{

	
	
		}

		void LoadCharacterOnScreen (int characterIndex)
		{
				// Keeps one on-screen reference character by destroying the old one first.
				if (m_Character) {
						Destroy (m_Character);
				}

				GamePlayManagerScript _GamePlayManagerScript = _GamePlayManager.GetComponent<GamePlayManagerScript> ();
				m_Character = (GameObject)Instantiate (_GamePlayManagerScript._CharacterPrefabArray [characterIndex]);
				m_Character.name = "ReferenceObject";
				m_Character.tag = m_iOrderId.ToString ();
				// Parented to the info object, so hiding that object also hides the character.
				m_Character.transform.parent = _OrderInfoObj.transform;
				if (m_iLevel < 6) {
						m_Character.transform.localPosition = new Vector3 (3.6f, -0.3f, -2f);
				} else {
						m_Character.transform.localPosition = new Vector3 (3.35f, 0f, -2f);
				}

				m_Character.transform.localScale = new Vector3 (1f, 1f, 1f);
				SetReferenceOrder (m_Character);
				// The info stays hidden until LoadSelectedObjectInfo shows it for the selected
				// slot.
				_OrderInfoObj.SetActive (false);
		}
	
		public void LoadCharacterOnGamePlayArea (int characterIndex)
		{
				GamePlayManagerScript _GamePlayManagerScript = _GamePlayManager.GetComponent<GamePlayManagerScript> ();
				m_Character = (GameObject)Instantiate (_GamePlayManagerScript._CharacterPrefabArray [characterIndex]);
				m_Character.name = "ReferenceObjectForGameArea";
				m_Character.tag = m_iOrderId.ToString ();
				m_Character.transform.parent = _GamePlayManager.transform;
				if (m_iLevel < 6) {
						// X scales with the saved screen width; a width of 10 gives about 3.57
						// below level 6.
						m_Character.transform.localPosition = new Vector3 (m_fScreenWidth / 2.8f, 1.1f, -1f);
				} else {
						m_Character.transform.localPosition = new Vector3 (m_fScreenWidth / 2.84f, 1.1f, -1f);
				}
				m_Character.transform.localScale = new Vector3 (0.75f, 0.75f, 1f);
				SetReferenceOrder (m_Character);
		}
	
		public void LoadSelectedObjectInfo (bool status)
		{
				if (_OrderInfoObj) {
						_OrderInfoObj.SetActive (status);
				}

				if (m_TimerObj) {
						// Hides or shows the countdown's children by name; the SpeedUp child is
						// toggled as a whole object.
						m_TimerObj.transform.FindChild ("Message").renderer.enabled = status;
						m_TimerObj.transform.FindChild ("TimerBase").renderer.enabled = status;
						m_TimerObj.transform.FindChild ("TimerText").renderer.enabled = status;
						m_TimerObj.transform.FindChild ("SpeedUp").gameObject.SetActive (status);
				}
		}

		public void DeleteOrderInfo ()
		{
				if (_OrderInfoObj) {
						Destroy (_OrderInfoObj);
				}
				// Removing the order starts this slot's countdown.
				SetTimerForDeletedOrder ();
		}

		public GameObject GetCharacterRefernce ()
		{
				return m_Character;
		}

		/// <summary>
		/// Wobbles obj about z: down to -5, up to 3, then back to 0, snapping to each endpoint.
		/// </summary>
		public IEnumerator AnimateOrderObject (GameObject obj)
		{
				m_bRotateAnim = true;
				// The angle is tracked separately because eulerAngles.z reads back in 0 to 360, so
				// -5 would read as 355.
				float zRotation = obj.transform.eulerAngles.z;
				// Speed is fixed from the frame time at the start; 0.02 s gives 0.2 degrees per
				// frame, about 25 frames to reach -5.
				float rotationSpeed = 10f * Time.deltaTime;

				// Each loop also ends when m_bRotateAnim goes false, for example through
				// PlaceOrder.
				while (zRotation > -5f && m_bRotateAnim) {
						zRotation -= rotationSpeed;
						obj.transform.eulerAngles = new Vector3 (0f, 0f, obj.transform.eulerAngles.z - rotationSpeed);
						yield return null;
				}

				obj.transform.eulerAngles = new Vector3 (0f, 0f, -5f);
	
				while (zRotation < 3f && m_bRotateAnim) {
						zRotation += rotationSpeed;
						obj.transform.eulerAngles = new Vector3 (0f, 0f, obj.transform.eulerAngles.z + rotationSpeed);
						yield return null;
				}
				obj.transform.eulerAngles = new Vector3 (0f, 0f, 3f);
				// The final return to zero runs at half speed.
				rotationSpeed = 5f * Time.deltaTime;
				while (zRotation > 0f && m_bRotateAnim) {
						zRotation -= rotationSpeed;
						obj.transform.eulerAngles = new Vector3 (0f, 0f, obj.transform.eulerAngles.z - rotationSpeed);
						yield return null;
				}
	
				obj.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
				m_bRotateAnim = false;
		}

		public bool getAnimStatus ()
		{
				return m_bRotateAnim;
		}
}
