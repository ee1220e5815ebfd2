/*
 * Parses the eight constant cells into five int fields and three float fields, and reads them back
 * as text by index 0..7 or by column name. Ints parse with the current culture. Floats parse with
 * the invariant culture, so the float cells must use '.' as the decimal point. A cell that fails
 * is logged, its field stays 0, and the remaining cells are still parsed.
 */
using UnityEngine;
using System;
using System.Globalization;

namespace GoogleFu {
/// <summary>
/// Game constants. Times are in seconds; stafffailenterpercentage is 0..100.
/// </summary>
[Serializable]
public class ConstantsRow : IGoogleFuRow {
	public int _videorecovertime;
	public int _challengerecoverytime;
	/// <summary>
	/// Unlike their int neighbours, these three float fields accept fractions such as "12.5".
	/// </summary>
	public float _fiftyfevertime;
	public float _stagefevertime;
	public float _fevertime;
	/// <summary>
	/// The table's 5 lands here as the int 5; the constructor does not check it against the 0..100
	/// range.
	/// </summary>
	public int _stafffailenterpercentage;
	public int _tutorialearnexperience;
	public int _tutorialearnsalesamount;

	public ConstantsRow(string __videorecovertime, string __challengerecoverytime, string __fiftyfevertime, string __stagefevertime, string __fevertime, string __stafffailenterpercentage, string __tutorialearnexperience, string __tutorialearnsalesamount)
	{
		int iVideorecovertime;
		// A failed parse here, such as "30m", logs the cell and leaves _videorecovertime at 0.
		if (int.TryParse(__videorecovertime, out iVideorecovertime))
		{
			_videorecovertime = iVideorecovertime;
		}
		else
		{
			Debug.LogError("Failed To Convert videorecovertime string: " + __videorecovertime + " to int");
		}
		int iChallengerecoverytime;
		if (int.TryParse(__challengerecoverytime, out iChallengerecoverytime))
		{
			_challengerecoverytime = iChallengerecoverytime;
		}
		else
		{
			Debug.LogError("Failed To Convert challengerecoverytime string: " + __challengerecoverytime + " to int");
		}
		float fFiftyfevertime;
		// NumberStyles.Float allows whitespace, a sign, a decimal point and an exponent, but not
		// thousands separators, so "3,000" fails while "3e3" gives 3000.
		if (float.TryParse(__fiftyfevertime, NumberStyles.Float, CultureInfo.InvariantCulture, out fFiftyfevertime))
		{
			_fiftyfevertime = fFiftyfevertime;
		}
		else
		{
			Debug.LogError("Failed To Convert fiftyfevertime string: " + __fiftyfevertime + " to float");
		}
		float fStagefevertime;
		if (float.TryParse(__stagefevertime, NumberStyles.Float, CultureInfo.InvariantCulture, out fStagefevertime))
		{
			_stagefevertime = fStagefevertime;
		}
		else
		{
			Debug.LogError("Failed To Convert stagefevertime string: " + __stagefevertime + " to float");
		}
		float fFevertime;
		if (float.TryParse(__fevertime, NumberStyles.Float, CultureInfo.InvariantCulture, out fFevertime))
		{
			_fevertime = fFevertime;
		}
		else
		{
			Debug.LogError("Failed To Convert fevertime string: " + __fevertime + " to float");
		}
		int iStafffailenterpercentage;
		// Uses int.TryParse, so "5.0" would fail here and leave 0.
		if (int.TryParse(__stafffailenterpercentage, out iStafffailenterpercentage))
		{
			_stafffailenterpercentage = iStafffailenterpercentage;
		}
		else
		{
			Debug.LogError("Failed To Convert stafffailenterpercentage string: " + __stafffailenterpercentage + " to int");
		}
		int iTutorialearnexperience;
		if (int.TryParse(__tutorialearnexperience, out iTutorialearnexperience))
		{
			_tutorialearnexperience = iTutorialearnexperience;
		}
		else
		{
			Debug.LogError("Failed To Convert tutorialearnexperience string: " + __tutorialearnexperience + " to int");
		}
		int iTutorialearnsalesamount;
		if (int.TryParse(__tutorialearnsalesamount, out iTutorialearnsalesamount))
		{
			_tutorialearnsalesamount = iTutorialearnsalesamount;
		}
		else
		{
			Debug.LogError("Failed To Convert tutorialearnsalesamount string: " + __tutorialearnsalesamount + " to int");
		}
	}

	/// <summary>
	/// Counts the eight cases handled below.
	/// </summary>
	public int Length { get { return 8; } }

	public string this[int i]
	{
		get { return GetStringDataByIndex(i); }
	}

	public string GetStringDataByIndex(int index)
	{
		string ret = string.Empty;
		switch (index)
		{
			case 0 : ret = _videorecovertime.ToString(); break;
			case 1 : ret = _challengerecoverytime.ToString(); break;
			// Invariant formatting keeps '.' as the separator so the text parses back in the
			// constructor; 3000f prints as "3000".
			case 2 : ret = _fiftyfevertime.ToString(CultureInfo.InvariantCulture); break;
			case 3 : ret = _stagefevertime.ToString(CultureInfo.InvariantCulture); break;
			case 4 : ret = _fevertime.ToString(CultureInfo.InvariantCulture); break;
			case 5 : ret = _stafffailenterpercentage.ToString(); break;
			case 6 : ret = _tutorialearnexperience.ToString(); break;
			case 7 : ret = _tutorialearnsalesamount.ToString(); break;
		}
		return ret;
	}

	public string GetStringData(string colID)
	{
		string ret = string.Empty;
		// Matching is case-insensitive through ToLower. An unknown name returns the empty string,
		// and a null colID throws.
		switch (colID.ToLower())
		{
			case "videorecovertime" : ret = _videorecovertime.ToString(); break;
			case "challengerecoverytime" : ret = _challengerecoverytime.ToString(); break;
			case "fiftyfevertime" : ret = _fiftyfevertime.ToString(CultureInfo.InvariantCulture); break;
			case "stagefevertime" : ret = _stagefevertime.ToString(CultureInfo.InvariantCulture); break;
			case "fevertime" : ret = _fevertime.ToString(CultureInfo.InvariantCulture); break;
			case "stafffailenterpercentage" : ret = _stafffailenterpercentage.ToString(); break;
			case "tutorialearnexperience" : ret = _tutorialearnexperience.ToString(); break;
			case "tutorialearnsalesamount" : ret = _tutorialearnsalesamount.ToString(); break;
		}
		return ret;
	}

	public override string ToString()
	{
		string ret = string.Empty;
		// Concatenates every field as "{name : value} " in constructor order, with floats in
		// invariant culture.
		ret += "{videorecovertime : " + _videorecovertime.ToString() + "} ";
		ret += "{challengerecoverytime : " + _challengerecoverytime.ToString() + "} ";
		ret += "{fiftyfevertime : " + _fiftyfevertime.ToString(CultureInfo.InvariantCulture) + "} ";
		ret += "{stagefevertime : " + _stagefevertime.ToString(CultureInfo.InvariantCulture) + "} ";
		ret += "{fevertime : " + _fevertime.ToString(CultureInfo.InvariantCulture) + "} ";
		ret += "{stafffailenterpercentage : " + _stafffailenterpercentage.ToString() + "} ";
		ret += "{tutorialearnexperience : " + _tutorialearnexperience.ToString() + "} ";
		ret += "{tutorialearnsalesamount : " + _tutorialearnsalesamount.ToString() + "} ";
		return ret;
	}
}
}
