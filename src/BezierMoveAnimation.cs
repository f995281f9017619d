/*
 * Plays the reward animation after an order. For each of totalAnimaton steps, half a second apart,
 * it spawns a star that flies along a cubic Bezier curve to StarTransform and a coin that moves
 * straight to CoinTransform. Each arriving coin adds its share of the order's coins to the stored
 * total. After a further 2.5 seconds it either shows the level-up popup or has GamePlayScreen run
 * RootToOrderPage.
 */
using UnityEngine;
using System.Collections;

public class BezierMoveAnimation : MonoBehaviour
{	
		public GameObject _MoveAnimObjPrefab;
		public GameObject _LevelUpPopUpPrefab;
		public GameObject _LevelText;
		public Transform StarTransform;
		public Transform CoinTransform;
		public Texture _Coin;
		public TextMesh _CoinText;
		private int m_iCoin = 0;
		private int m_itotalAnimaton = 0;
		private int m_iCounter = 0;
	
		// Use this for initialization
		void Start ()
		{
				
		}
		
		public IEnumerator StartAnimation(int totalAnimaton)
		{
				m_iCoin = transform.parent.GetComponent<GamePlayManagerScript>().GetCurrentOrderServeCoin();
				m_itotalAnimaton = totalAnimaton;
				m_iCounter = 0;
				Vector3 startPos = Vector3.zero;
				Vector3 coinStartPos = Vector3.zero;
				if(GameObject.Find("StarRateInfoObject(Clone)") != null)
				{
						// Integer division picks the child, so both 3 and 4 animations look up
						// object2.
						if(GameObject.Find("StarRateInfoObject(Clone)").transform.FindChild("object"+(totalAnimaton + 1) / 2) != null)
						{
								startPos = GameObject.Find("StarRateInfoObject(Clone)").transform.FindChild("object"+(totalAnimaton + 1) / 2).transform.position;
						}
						
						coinStartPos = GameObject.Find("Character").transform.localPosition;
						for(int i = 0 ; i < totalAnimaton ; i++)
						{
								GameObject obj = (Instantiate(_MoveAnimObjPrefab , startPos , Quaternion.identity)) as GameObject;
								StartCoroutine(BeizerCurve( obj.transform.localPosition , new Vector3(0, -2f, -1.0f) , new Vector3(-2,-4,-1.0f) , StarTransform.position  , 2, obj ));
								GameObject coinObj = (Instantiate(_MoveAnimObjPrefab , new Vector3(coinStartPos.x , coinStartPos.y , -6f) , Quaternion.identity)) as GameObject;
								StartCoroutine(CoinAnimation(coinObj, i == 0));
								yield return new WaitForSeconds(0.5f);
						}
				}
			
				yield return new WaitForSeconds(2.5f);
				// StartCoroutine runs BeizerCurve up to its first yield at once, so m_iCounter
				// counts each launch. It matches the total unless the star info object was missing
				// and totalAnimaton is above 0.
				if(m_iCounter == m_itotalAnimaton)
				{
						print("======= animation called======");
						// Values other than 0 and 1 trigger nothing.
						if(PlayerPrefs.GetInt("isLevelCompleted") == 1)
						{
								_LevelText.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("level").ToString();	
								Instantiate(_LevelUpPopUpPrefab);
						}
						else if(PlayerPrefs.GetInt("isLevelCompleted") == 0)
						{
								if(GameObject.Find("GamePlayScreen"))
								{
										GameObject.Find("GamePlayScreen").GetComponent<GamePlayManagerScript>().StartCoroutine("RootToOrderPage" , 0.5f);
								}
						}
				}
		}
	
		IEnumerator CoinAnimation(GameObject obj, bool first)
		{
				// The step is fixed from the first frame's time, so the coin then moves the same
				// distance every frame.
				float step = 10.0f * Time.deltaTime;
				obj.transform.localScale = new Vector3(0.5f , 0.5f , 1f);
				obj.renderer.material.mainTexture = _Coin;
				while(Vector3.Distance(obj.transform.localPosition , CoinTransform.localPosition) > Time.deltaTime * 0.1f)
				{
						obj.transform.position = Vector3.MoveTowards(obj.transform.position , CoinTransform.position , step);
						yield return null;					
				}
				// Each coin adds an even share of the order's coins using integer division, and the
				// first also adds the remainder. For example, 10 coins over 3 animations adds 4, 3, 3.
				PlayerPrefs.SetInt("coin" , PlayerPrefs.GetInt("coin") + m_iCoin/m_itotalAnimaton + (first ? m_iCoin%m_itotalAnimaton : 0));				
				_CoinText.text = PlayerPrefs.GetInt("coin").ToString();				
				Destroy(obj);
								
		}
	
		IEnumerator BeizerCurve(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, int ptime , GameObject obj)
		{
				m_iCounter++;
				// With ptime 2, x grows by half the frame time each frame, so the flight takes
				// about 2 seconds. The loop ends once x passes 1.
				float stepping = 1.0f / ptime;
				float x = 0.0f;
				while(x <= 1)
				{
						// Three rounds of interpolation give the point on the cubic curve (de
						// Casteljau).
						Vector3 Q0 = Vector3.Lerp(P0, P1, x);
						Vector3 Q1 = Vector3.Lerp(P1, P2, x);
						Vector3 Q2 = Vector3.Lerp(P2, P3, x);
			 
						Vector3 R0 = Vector3.Lerp(Q0, Q1, x);
						Vector3 R1 = Vector3.Lerp(Q1, Q2, x);
			 
						Vector3 B = Vector3.Lerp(R0, R1, x);
						obj.transform.position = new Vector3(B.x , B.y , -6f);
						yield return  null;
						x += Time.deltaTime * stepping;
				}
				DestroyObject(obj);
	}
}
