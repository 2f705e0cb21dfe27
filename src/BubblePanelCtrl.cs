/*
 * Puts the part before the colon in the first label and the number after it in the second; a log
 * that does not split into exactly two parts clears both labels.
 */
using UnityEngine;

public class BubblePanelCtrl : MonoBehaviour
{
	// 金币
	public UILabel jinbiTxt;
	// 暴击
	public UILabel baojiTxt;

	public void UpdateLog(string log)
	{
		string[] tempList = log.Split(':');
		if (tempList.Length == 2)
		{
			jinbiTxt.text = tempList[0];
			// For example, "120:3" shows the localized prefix followed by 3, while "120:1" leaves
			// the second label empty.
			if (int.Parse(tempList[1]) > 1)
			{
				baojiTxt.text = Localization.Get("Text_BubblePanelCtrl_1") 
                    + tempList[1];
			}
			else
			{
				baojiTxt.text = string.Empty;
			}
		}
		else
		{
			jinbiTxt.text = string.Empty;
			baojiTxt.text = string.Empty;
		}
	}
}
