/*
 * Shows a hero's skills as buttons and, while one is pressed, a tip panel built from the
 * SkillTipsDesc and MobaSkillData tables. UpdateTip stores the hero and fills skillList from
 * ActorDataBase. Awake names each button by its list index and hooks press events, and
 * ShowSkillTip opens the panel on press and closes it on release. UpdateSkillPanel reads the
 * button name back as an index. It then fills the description, a per-level table of up to five
 * rows by six levels, and the cooldown and cost lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Moba.Skill;
using MobaResDBMeta;
using Moba;
using JALBEREN;

public class PVPSkillCtrl : MonoBehaviour {

	public UILabel skillName;

	public UILabel skillDec;
    public UILabel skillDec2;
	public GameObject infoPanel;
	public SelectHeroSkillItemCtrl CurrSkill;
	public List<SelectHeroSkillItemCtrl> skillList = new List<SelectHeroSkillItemCtrl>();

	public UILabel skillCoolTime;

	public UILabel xiaohao;

	/// <summary>
	/// Table rows are effName with effective1 to effective5, and columns are the level headers, one
	/// per skill level up to LEVELMAX.
	/// </summary>
	public UILabel[] level = new UILabel[6];
	public UILabel[] effName = new UILabel[5];
	public UILabel[] effective1 = new UILabel[6];
	public UILabel[] effective2 = new UILabel[6];
	public UILabel[] effective3 = new UILabel[6];
	public UILabel[] effective4 = new UILabel[6];
	public UILabel[] effective5 = new UILabel[6];
	private int EFFNUM = 5;
	private int LEVELMAX = 6;

	private MBHeroData heroData;
    private int skillSelectId = -1;

	private void Awake()
	{
		for(int i =0 ;i<skillList.Count; i++)
		{
			// The name is the list index as text. UpdateSkillPanel parses it back with int.Parse,
			// so these objects must keep numeric names.
			skillList[i].gameObject.name = i.ToString();
			UIEventListener.Get(skillList[i].gameObject).onPress = ShowSkillTip;
		}
	}

	/// <summary>
	/// 更新技能界面
	/// </summary>
	/// <param name="hData">英雄数据</param>
	public void UpdateTip(MBHeroData hData)
	{
		heroData = hData;
		SetSkills(hData.heroID);
		infoPanel.SetActive(false);
	}

	private void SetSkills(int heroID)
	{
		int index = 1;
		// The queried slots are 10, 20, 30 and 40. Found skills fill skillList from index 1 with
		// no gaps for missing slots, and skills past the list's end are dropped.
		for (int i = 10; i < 50; i += 10)
		{
			MobaSkillData skillData = ActorDataBase.GetRoleSkill(heroID, i);

			if (skillData == null)
				continue;

            int spellID = skillData.iSkillId;
            string skillIcon = skillData.icon;
			if(skillIcon == string.Empty)
				skillIcon = "skill_01";
			
			string skillName = skillData.name;

			if(index < skillList.Count)
			{
				skillList[index].UpdateSkillItem(skillData, heroID);
				// The displayed index is one-based. The slot-200 skill at entry 0 shows 1, so the
				// first regular skill shows 2.
				skillList[index].index = index + 1;
				index++;
			}
            

		}
		MobaSkillData superSkillData = ActorDataBase.GetRoleSkill(heroID, 200);
		if(superSkillData != null)
		{
			skillList[0].UpdateSkillItem(superSkillData, heroID);
			skillList[0].index = 1;
		}
	}

	private void ShowSkillTip(GameObject btn, bool isPress)
	{
		if (isPress)
        {
            if (infoPanel != null)
            {
                infoPanel.SetActive(true);
                UpdateSkillPanel(btn);
            }
        } else
        {
            if (infoPanel != null)
                infoPanel.SetActive(false);
        }
	}

	private void UpdateSkillPanel(GameObject btn)
	{
		// Gets the list index assigned as the button name in Awake.
		skillSelectId = int.Parse(btn.name);
		SelectHeroSkillItemCtrl curSkill = btn.GetComponent<SelectHeroSkillItemCtrl>();

		if (curSkill.skillData != null)
		{
			if (CurrSkill != null) //技能栏选中技能
			{
				CurrSkill.UpdateSkillItem(curSkill.skillData, heroData.heroID);
			}
			LOGHelper.Log("SKILL: " + curSkill.skillData.iSkillId);
			// Tip rows are keyed by skill ID plus level, so skill ID + 1 is the level-1 row.
			SkillTipsDesc skillDesc = CoreEntry.dataMgr.GetGameData<SkillTipsDesc>(curSkill.skillData.iSkillId + 1);
			if (skillDesc != null)
			{
				skillName.text = Localization.Get(TDRTools.byteToStr(skillDesc.szSkillName));
				//tips
                List<string> paramlist = new List<string>();

                string tip = Localization.Get(TDRTools.byteToStr(skillDesc.szSkillTips));

				// Each phase becomes one format argument: its parameter in an NGUI color tag,
				// followed by up to two addition types, skipping any that are empty or "0".
				for (int i = 0; i < skillDesc.iPhasesCount; i++)
				{
					PhaseParam phaseParam = skillDesc.astPhaseList[i];
					string temp = "[00BAFF]" + TDRTools.byteToStr(phaseParam.szParam) + "[-]";
					for (int j = 0; j < 2; ++j )
					{
						PhaseAddtionParam param = phaseParam.astAdditionList[j];
						string strType = GameDataMgr.GetDBString(param.szAdditionType, false);

						if (string.IsNullOrEmpty(strType) || strType == "0")
							continue;
						temp += strType;
					}
                    paramlist.Add(temp);
				}


                try
                {
                    // Placeholders {0}, {1} and so on take the phase strings in order. A
                    // placeholder beyond the phase count throws; the exception is logged and the
                    // tip stays unformatted.
                    tip = string.Format(tip, paramlist.ToArray());//使用索引赋值替换符
                }
                catch (System.Exception e)
                {
                    LOGHelper.LogError("技能Tips提交错误szSkillTips：", tip, "ex:" + e.Message);
                }
				// The literal "/n" in the table text becomes a blank line.
				tip = tip.Replace("/n", "\n\n");
                tip += "\n\n";

				skillDec.text = tip;

				// All level headers start hidden, and SetOneLineInfo turns on the ones it uses.
				for (int i = 0; i < LEVELMAX; ++i )
				{
					level[i].gameObject.SetActive(false);
				}

				List<SkillTipsDesc> skillDescList = new List<SkillTipsDesc>();
				for (int i = 1; i <= skillDesc.iMaxLevel; ++i )
				{
					// After this loop, skillDesc holds the last level's row, and the phase names
					// and parameter templates below read from it.
					skillDesc = CoreEntry.dataMgr.GetGameData<SkillTipsDesc>(curSkill.skillData.iSkillId + i);
					skillDescList.Add(skillDesc);
				}
                int k = 0;
				// bSameCool stays true only when every level's cooldown is zero. bSame turns false
				// at the first neighboring pair that differs. Cooldowns of 8, 8 and 8 add no
				// cooldown row but show the line. Cooldowns of 8 and 6 add a row and show the
				// line. Cooldowns of 0 and 0 hide both.
				bool bSameCool = true;
				if (skillDescList.Count > 1)
				{
					bool bSame = true; ;
					for (int i = 0; i < skillDescList.Count; ++i )
					{
						MobaSkillData skillInfo = CoreEntry.dataMgr.GetGameData<MobaSkillData>(skillDescList[i].iSkillID);
						if (skillInfo != null)
						{
							bSameCool = bSameCool && (skillInfo.fCoolDown == 0);
						}
						else
						{
							LOGHelper.LogError("skillDesc缺少技能，ID = " + skillDescList[i].iSkillID);
						}
						if (i == 0)
							continue;
						MobaSkillData lastskillInfo = CoreEntry.dataMgr.GetGameData<MobaSkillData>(skillDescList[i-1].iSkillID);
						if (lastskillInfo != null && skillInfo != null && lastskillInfo.fCoolDown != skillInfo.fCoolDown)
						{
							bSame = false;
							bSameCool = false;
							break;
						}
					}
					//属性
                    
					for (k = 0 ;k < skillDesc.iPhasesCount; ++k)
					{
						PhaseParam phaseParam = skillDesc.astPhaseList[k];
						string phaseName = Localization.Get(TDRTools.byteToStr(phaseParam.szPhaseName));

                        List<string> tips = new List<string>();
						for (int j = 0;j < skillDescList.Count; ++j)
						{
							SkillTipsDesc skillTips = skillDescList[j];
							phaseParam = skillTips.astPhaseList[k];
							tips.Add(TDRTools.byteToStr(phaseParam.szParam));
						}
						SetOneLineInfo(k, phaseName, tips);
					}

					if (!bSame)
					{
						string coolDownParam = Localization.Get("冷却时间");

						List<string> tips = new List<string>();
						for (int j = 0; j < skillDescList.Count; ++j)
						{
							MobaSkillData skillInfo = CoreEntry.dataMgr.GetGameData<MobaSkillData>(skillDescList[j].iSkillID);
							if (skillInfo != null)
							{
								tips.Add(skillInfo.fCoolDown.ToString());
							}
						}
						// The cooldown row takes index k, and k is then advanced past it.
						SetOneLineInfo(k, coolDownParam, tips);
                        k++;
					}
				}

                // Hides the unused rows. With a single level, k is still 0 here, so every row is
                // hidden.
                while (k < EFFNUM)
                {
                    effName[k++].gameObject.SetActive(false);
                }

				//技能信息
                string baseInfo = Localization.Get("Text_PVPSkillCtrl_1") + Localization.Get(TDRTools.replaceZero(TDRTools.byteToStr(skillDesc.szCoolDownParam))) + "\n";
                string fillinfo = string.Empty;
				if (!bSameCool)
				{
					try
					{
						MobaSkillData info = CoreEntry.dataMgr.GetGameData<MobaSkillData>(curSkill.skillData.iSkillId + 1);

                        if (info != null)
                        {
                            fillinfo = info.fCoolDown.ToString();

                            skillCoolTime.text = string.Format(baseInfo, fillinfo);
                            skillCoolTime.gameObject.SetActive(true);
                        }
                        else
                        {

                            skillCoolTime.gameObject.SetActive(false);
                        }

					}
					catch (System.Exception e)
					{
						LOGHelper.LogError("技能Tips提交错误szCoolDownParam：", baseInfo, "ex:" + e.Message);
					}
				}
				else
				{
					skillCoolTime.gameObject.SetActive(false);
				}


				//消耗
                baseInfo = Localization.Get("Text_PVPSkillCtrl_2") + Localization.Get(TDRTools.replaceZero(TDRTools.byteToStr(skillDesc.szConsumeParam))) + "\n";
                fillinfo = string.Empty;

				// bSameCool is reused for cost: it stays true only if every level costs zero. With
				// one level it stays true and the cost line is hidden, as the cooldown line is.
				bSameCool = true;
				if (skillDescList.Count > 1)
				{
					for(int i = 0; i< skillDescList.Count ; ++i )
					{
						MobaSkillData skillInfo = CoreEntry.dataMgr.GetGameData<MobaSkillData>(skillDescList[i].iSkillID);
						if (skillInfo != null)
						{
							bSameCool = bSameCool && (skillInfo.iConsume == 0);
						}
						else
						{
							LOGHelper.LogError("skillDesc缺少技能，ID = " + skillDescList[i].iSkillID);
						}
					}
				}

				if (!bSameCool)
				{
					try
					{
						MobaSkillData info = CoreEntry.dataMgr.GetGameData<MobaSkillData>(curSkill.skillData.iSkillId + 1);

                        if (info != null)
                        {
                            fillinfo = info.iConsume.ToString();
                            xiaohao.text = string.Format(baseInfo, fillinfo);
                            xiaohao.gameObject.SetActive(true);
                        }
                        else
                        {

                            xiaohao.gameObject.SetActive(false);
                        }

					}
					catch (System.Exception e)
					{
						LOGHelper.LogError("技能Tips提交错误szConsumeParam：", baseInfo, "ex:" + e.Message);
					}
				}
				else
				{
					xiaohao.gameObject.SetActive(false);
				}
			}

		} else
		{
			// This branch runs for a button that has no skill assigned.
			skillName.text = string.Empty;
			skillDec.text = Localization.Get("Text_PVPSkillCtrl_4");
		}
	}

	public void SetOneLineInfo(int i, string name, List<string> tips)
	{
		// Row indexes 0 to 4 map to effective1 to effective5, and a row at index 5 or above is
		// ignored.
		if(i >= EFFNUM)
			return ;
		effName[i].gameObject.SetActive(true);
		effName[i].text = name;
		int j = 0;
		// Each tip fills column j and shows that level's header, and the loop below hides the
		// columns after the last tip.
		for (j = 0; j < tips.Count; ++j )
		{
			level[j].gameObject.SetActive(true);
			switch(i+1)
			{
			case 1:
				effective1[j].text = tips[j];
				effective1[j].gameObject.SetActive(true);
				break;
			case 2:
				effective2[j].text = tips[j];
				effective2[j].gameObject.SetActive(true);
				break;
			case 3:
				effective3[j].text = tips[j];
				effective3[j].gameObject.SetActive(true);
				break;
			case 4:
				effective4[j].text = tips[j];
				effective4[j].gameObject.SetActive(true);
				break;
			case 5:
				effective5[j].text = tips[j];
				effective5[j].gameObject.SetActive(true);
				break;
			default:
				break;
			}
			
		}
		while (j < LEVELMAX)
		{
			switch(i+1)
			{
			case 1:
				effective1[j++].gameObject.SetActive(false);
				break;
			case 2:
				effective2[j++].gameObject.SetActive(false);
				break;
			case 3:
				effective3[j++].gameObject.SetActive(false);
				break;
			case 4:
				effective4[j++].gameObject.SetActive(false);
				break;
			case 5:
				effective5[j++].gameObject.SetActive(false);
				break;
			}
		}
	}
}
