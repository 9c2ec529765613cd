/*
 * Holds the shared enums; C_ButtonType stores a ButtonType. Values follow member order from 0, so
 * inserting or reordering members shifts the numbers Unity has saved for serialized enum fields.
 */
using UnityEngine;

public class C_Enums : MonoBehaviour {

	public enum ButtonType
	{
		eEmpty,
		ePlay,
		eSite,
		eRate,
		ePro,
		eMenu,
		eBack,
		eSound,
		eExit,
		eMod1,
		eMod2
	}
	
	public enum Local
	{
		ENG,
		ISP,
		ITAL,
		GER,
		POL,
		PORT,
		RUS,
		FRA,
		GRES,
		CHI,
		CHE,
		DAU,
		none
	}
	
	public enum Goods
	{
		orange,
		apple,
		ball,
		banana,
		car,
		crown,
		cucumber,
		dinosaur,
		drum,
		horse,
		jokeBox,
		kettle,
		lemon,
		pineapple,
		plane,
		ship,
		spagetti,
		teddybear,
		tomato,
		rocket
	}
	
	public enum Voises
	{
		GazelSay,
		SusiSay1_0,
		PeppaSay1_0,
		SysiSay1_1, 
		PeppaWeareHave,
		SusiNoButhave,
		SusiYep,
		PeppaPay,
		PeppaCoins,
		PeppaThanks0,
		PeppaThanks1,
		peppaNext
	}
	
	public enum CharVoises
	{
		iCan,
		HowMauch,
		ThanksPeppa
	}
}
