/*
 * Hand-card view controller for a mahjong variant that adds three chow actions (claimed tile in
 * the middle, at the low end, or at the high end) on top of the base controller. Prog_InitView
 * registers the chow alert, button and meld templates in the shared `_alerts`, `_btns` and
 * `_downcards` maps, so it must run before the other methods index them. InitButtonCard fills and
 * clones an action button, CardEvent clones an alert under a seat and schedules its deletion, and
 * UpdateDownCards rebuilds the local player's melds.
 */
using ElteNo.CBase;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANTuiDaoHuHandCardVController : SSWYHandCardBaseVController
	{
		public RALREVANTuiDaoHuHandCardVController(Transform root) : base(root)
		{
		}

		public override void Prog_InitView()
		{
			base.Prog_InitView();

			// All three chow alert types share the one "chi" template, so the prompt looks the
			// same whichever chow was called.
			_alerts.Add(RALREVANPlayActionType.Chi, _alert.Find("chi"));
			_alerts.Add(RALREVANPlayActionType.ChiLeft, _alert.Find("chi"));
			_alerts.Add(RALREVANPlayActionType.ChiRight, _alert.Find("chi"));

			// Each chow direction has its own button template because each shows a different run
			// of tiles.
			_btns.Add(RALREVANSendPlayActionType.Chi, _btn.Find("btn_cchi"));
			_btns.Add(RALREVANSendPlayActionType.ChiLeft, _btn.Find("btn_lchi"));
			_btns.Add(RALREVANSendPlayActionType.ChiRight, _btn.Find("btn_rchi"));

			// Every chow direction reuses one meld template; UpdateDownCards sets the tile order
			// per direction.
			_downcards.Add(RALREVANShowCardType.Chi, _down.Find("chi"));
			_downcards.Add(RALREVANShowCardType.ChiLeft, _down.Find("chi"));
			_downcards.Add(RALREVANShowCardType.ChiRight, _down.Find("chi"));
		}

		protected override void InitButtonCard(RALREVANSendPlayActionType type, string card)
		{
			// The name combines the action's numeric value and the card, e.g. type 5 with card
			// "13" gives "5_13"; the clones below copy this name.
			_btns[type].name = (int)type + "_" + card;

			switch (type)
			{
				case RALREVANSendPlayActionType.Gang:
					// A kong shows the claimed tile in four slots and a pung in three.
					for (int i = 1; i <= 4; i++)
					{
						UISprite sprite = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
						sprite.spriteName = card;
					}
					break;
				case RALREVANSendPlayActionType.Peng:
					for (int i = 1; i <= 3; i++)
					{
						UISprite sprite = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
						sprite.spriteName = card;
					}
					break;
				case RALREVANSendPlayActionType.Chi:
					// The card is parsed as an integer and the run is centred on it, e.g. "14"
					// shows 13, 14, 15; PadLeft keeps two digits (9 becomes "09"). A non-numeric
					// card throws FormatException.
					int s1 = Convert.ToInt32(card);
					UISprite sprite1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
					UISprite sprite2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
					UISprite sprite3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
					sprite1.spriteName = (s1 - 1).ToString().PadLeft(2, '0');
					sprite2.spriteName = s1.ToString().PadLeft(2, '0');
					sprite3.spriteName = (s1 + 1).ToString().PadLeft(2, '0');
					break;
				// Here the claimed tile is the lowest of the run: "14" shows 14, 15, 16.
				case RALREVANSendPlayActionType.ChiLeft:
					int s2 = Convert.ToInt32(card);
					UISprite spriteL1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
					UISprite spriteL2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
					UISprite spriteL3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
					spriteL1.spriteName = s2.ToString().PadLeft(2, '0');
					spriteL2.spriteName = (s2 + 1).ToString().PadLeft(2, '0');
					spriteL3.spriteName = (s2 + 2).ToString().PadLeft(2, '0');
					break;
				// Here the claimed tile is the highest of the run: "14" shows 12, 13, 14.
				case RALREVANSendPlayActionType.ChiRight:
					int s3 = Convert.ToInt32(card);
					UISprite spriter1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
					UISprite spriter2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
					UISprite spriter3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
					spriter1.spriteName = (s3 - 2).ToString().PadLeft(2, '0');
					spriter2.spriteName = (s3 - 1).ToString().PadLeft(2, '0');
					spriter3.spriteName = s3.ToString().PadLeft(2, '0');
					break;
				default:
					break;
			}

			// Other action buttons go into the first grid that has fewer than three children, so
			// each grid holds at most three of them; if every grid is full, no button is created.
			if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.Hu)
			{
				foreach (UIGrid grid in _grid)
				{
					if (grid.transform.childCount < 3)
					{
						GameObject g = NGUITools.AddChild(grid.gameObject, _btns[type].gameObject);
						g.name = _btns[type].name;

						EffectButtonEvent.SetButtonCallBack(g, true, ClickAction);
						_gangs.Add(g);
						g.SetActive(true);
						break;
					}
				}
			}
			else
			{
				// Cancel and win are cloned under the button root instead. Cancel is then
				// reparented to the btn_guo anchor and gets a zero position and unit scale, while
				// win keeps its template's position.
				GameObject g = NGUITools.AddChild(_btn.gameObject, _btns[type].gameObject);
				g.name = _btns[type].name;
				if (type == RALREVANSendPlayActionType.Cancel)
				{
					g.transform.parent = _btn.transform.Find("btn_guo_position/btn_guo");
					g.transform.localPosition = Vector3.zero;
					g.transform.localScale = Vector3.one;
				}
				else
				{
					g.transform.localPosition = _btns[type].transform.localPosition;
				}
				EffectButtonEvent.SetButtonCallBack(g, true, ClickAction);
				_gangs.Add(g);
				g.SetActive(true);

				if (type == RALREVANSendPlayActionType.Hu)
				{
					// A hand count that leaves 2 after dividing by 3 counts as self-drawn, e.g. 14
					// gives 2 but 13 gives 1. A self-drawn win doubles the fan shown: HuFan 3
					// displays "6番".
					bool zimo = _gproxy.GetHandCardCount % 3 == 2;
					GameObject effect = g.transform.Find("zimo_effect").gameObject;
					UILabel label = g.transform.Find("bai_uv/fan_di/fanLabel").GetComponent<UILabel>();
					int fan = zimo ? _gproxy.HuFan * 2 : _gproxy.HuFan;
					label.text = fan + "番";
					if (zimo)
					{
						_zimo.gameObject.SetActive(true);
						effect.SetActive(true);
						// On a self-drawn win, the listening effect is hidden so that only the
						// self-draw highlight and its sound play.
						_view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
						BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonLight);
					}
					else
					{
						effect.SetActive(false);
					}
				}
			}
		}

		public override void CardEvent(BririBex.RALREVANPlayerSite site, RALREVANPlayActionType type)
		{
			// The deletion list is created lazily. The alert root is switched on even when the
			// view is hidden, but a clone is made only when the view is active and the type has a
			// template.
			if (waitForDel == null)
			{
				waitForDel = new List<GameObject>();
			}

			_alert.gameObject.SetActive(true);
			if (_view != null && _view.activeSelf)
			{
				if (_alerts.ContainsKey(type))
				{
					GameObject obj = NGUITools.AddChild(_sites[site].gameObject, _alerts[type].gameObject);
					obj.SetActive(true);

					waitForDel.Add(obj);

					Main.instance.StartCoroutine(WaitForDelete(obj));

					// The seat is compared with enum value 0. For that seat, a pung or any chow
					// sets `_notPlayEffect`.
					if (site == 0)
					{
						if (type == RALREVANPlayActionType.Peng ||
							type == RALREVANPlayActionType.Chi ||
							type == RALREVANPlayActionType.ChiLeft ||
							type == RALREVANPlayActionType.ChiRight)
						{
							_notPlayEffect = true;
						}
					}
				}
			}
		}

		protected override void UpdateDownCards()
		{
			// Each meld goes into a child slot of `_down` named "1", "2" and so on.
			if (_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards.Count != 0)
			{
				int downcardsCount = _gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards.Count;
				int temp = 0;
				for (int i = 0; i < downcardsCount; i++)
				{
					// A meld that is not a RALREVANTuiDaoHuShowCardInfo throws
					// InvalidCastException here.
					RALREVANTuiDaoHuShowCardInfo info = (RALREVANTuiDaoHuShowCardInfo)_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards[i];
					Transform site = _down.Find((i + 1).ToString());
					// Slot 1 keeps its position. Each later slot's x is the running sum of offsets
					// between consecutive meld types, e.g. offsets 100 and 120 put slot 2 at x=100
					// and slot 3 at x=220.
					if (i > 0)//set site's position
					{
						int offset = DownCardOffset(_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards[i - 1].Type, info.Type);
						temp += offset;
						site.localPosition = new Vector3(temp, site.localPosition.y, site.localPosition.z);
					}

					if (site.childCount != 0)
					{
                        // DestroyImmediate removes the old meld before the new one is added, so
                        // the slot does not briefly hold two melds; only the first child is
                        // removed.
                        GameObject.DestroyImmediate(site.GetChild(0).gameObject);
					}
					GameObject g = NGUITools.AddChild(site.gameObject, _downcards[info.Type].gameObject);
					if (info.Type == RALREVANShowCardType.ANGANG)
					{
						AnGang(g, info.Cards);
					}
					else
					{
						// Chow melds map their cards to slots by direction: a left chow uses
						// Cards[1], [0], [2] and a right chow uses Cards[0], [2], [1].
						if (info.Type == RALREVANShowCardType.ChiLeft)
						{
							g.transform.Find("1/Sprite").GetComponent<UISprite>().spriteName = info.Cards[1];
							g.transform.Find("2/Sprite").GetComponent<UISprite>().spriteName = info.Cards[0];
							g.transform.Find("3/Sprite").GetComponent<UISprite>().spriteName = info.Cards[2];
						}
						else if (info.Type == RALREVANShowCardType.ChiRight)
						{
							g.transform.Find("1/Sprite").GetComponent<UISprite>().spriteName = info.Cards[0];
							g.transform.Find("2/Sprite").GetComponent<UISprite>().spriteName = info.Cards[2];
							g.transform.Find("3/Sprite").GetComponent<UISprite>().spriteName = info.Cards[1];
						}
						else
						{
							for (int k = 0; k < info.Cards.Count; k++)
							{
								Transform transform = g.transform.Find(k + 1 + "/Sprite");
								UISprite sprite = transform.GetComponent<UISprite>();
								sprite.spriteName = info.Cards[k];
							}
						}
                        // Concealed kongs skip this step. Every other meld shows the arrow under
                        // each tile slot that has one, rotated about z by GetMyAngle. This happens
                        // only when neither arrowDirection nor the angle is -1.
                        for (int k = 0; k < info.Cards.Count; k++)
                        {
                            Transform sprite = g.transform.Find(k + 1 + "/Sprite");
                            Transform arrow = sprite.parent.Find("arrow/arrow");
                            if (arrow != null)
                            {
                                if (info.arrowDirection != -1)
                                {
                                    int angle = info.GetMyAngle;
                                    if (angle != -1)
                                    {
                                        arrow.parent.gameObject.SetActive(true);
                                        var r = arrow.localRotation;
                                        r.eulerAngles = new Vector3(0, 0, angle);
                                        arrow.localRotation = r;
                                    }
                                }
                            }
                        }
					}
					g.SetActive(true);
				}
			}
		}
	}
}
