/*
 * Declares enumerations used in requests. The ids run from 1 to 45 in consecutive groups of three
 * per base name. There is also a set of request kinds and the kinds of values a reply can carry.
 */
using UnityEngine;

public enum eGAMECENTER_Id
{
	/// <summary>
	/// The values are explicit and start at 1, so none of these ids equals the enum's default of
	/// zero.
	/// </summary>
	savetheday = 1,
	savetheday1 = 2, 
	savetheday2 = 3,

	starscomb = 4,
	starscomb1 = 5,
	starscomb2 = 6,

	petbank = 7,
	petbank1 = 8,
	petbank2 = 9,

	cutepet = 10,
	cutepet1 = 11,
	cutepet2 = 12,

	fastfurious = 13,
	fastfurious1 = 14,
	fastfurious2 = 15,
	
	mrmax = 16,
	mrmax1 = 17,
	mrmax2 = 18,
	
	mrbuddy = 19,
	mrbuddy1 = 20,
	mrbuddy2 = 21,
	
	mrcopper = 22,
	mrcopper1 = 23,
	mrcopper2 = 24,
	
	mssoophie = 25,
	mssoophie1 = 26,
	mssoophie2 = 27,
	
	mslucy = 28,
	mslucy1 = 29,
	mslucy2 = 30,
	
	goggler = 31,
	goggler1 = 32,
	goggler2 = 33,
	
	capet = 34,
	capet1 = 35,
	capet2 = 36,
	
	perfectfit = 37,
	perfectfittwo = 38,
	perfectfitthree = 39,
	
	toystudio = 40,
	toystudio1 = 41,
	toystudio2 = 42,
	
	tiein = 43,
	tiein1 = 44,
	tiein2 = 45
}

public enum eGAMECENTER_REQ_TYPE
	{
 		Login,
 		send_Score,
		send_Achivement,
		show_LeaderBoard,
 		show_Achivement,
		isLoggedIn,
	}
	
	public enum eGAMECENTER_RETURN_TYPE
{
	name,
	score,
	challengeCount,
	localPlayerScore,
	localPlayerRank
}
