/*
 * Builds one group of tiles laid face up or face down beside a player from a comma-separated
 * message, and tells callers which of its tiles show a given card. The constructor parses the
 * message into a show-card type and a card list, instantiates that type's prefab and calls Init.
 * Init paints the faces, hides concealed kongs behind a back material chosen by seat, and sets
 * shadows. PlayFlopEffect later turns concealed kongs face up, and GetCard collects the tiles
 * matching a card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BririBex;
using TordaTia;

namespace ZalvaFen  
{
    public class RALREVANNanDaGangShowCardInfo : RALREVANShowCardInfo
    {
		/// <summary>
		/// msg is type,card,card and so on. The first field is parsed with Convert.ToInt32 and cast
		/// to the show-card type, and every later field becomes one entry of _cards in order. A
		/// non-numeric first field makes Convert throw.
		/// </summary>
		public RALREVANNanDaGangShowCardInfo(string msg, BririBex.RALREVANPlayerSite site)
		{
			_site = site;
			String[] parms = msg.Split(',');
			_type = (RALREVANShowCardType)System.Convert.ToInt32(parms[0]);
			_cards = new List<string>();
			for (int i = 1; i < parms.Length; ++i)
			{
				_cards.Add(parms[i]);
			}

			// Each type picks its prefab and a spacing constant: the kong and PENG groups use
			// THREE_DISTANCE and the za-style ones use TWO_DISTANCE. A type with no case leaves
			// _go as it was.
			switch (_type)
			{
				case RALREVANShowCardType.ANGANG:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("angang")) as GameObject;
					_distance = RALREVANConstant.THREE_DISTANCE;
					break;
				case RALREVANShowCardType.MINGGANG:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("gang")) as GameObject;
					_distance = RALREVANConstant.THREE_DISTANCE;
					break;
				case RALREVANShowCardType.ZAANGANG:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("anzagang")) as GameObject;
					_distance = RALREVANConstant.TWO_DISTANCE;
					break;
				case RALREVANShowCardType.ZAGANG:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("zagang")) as GameObject;
					_distance = RALREVANConstant.TWO_DISTANCE;
					break;
				case RALREVANShowCardType.PENG:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("peng")) as GameObject;
					_distance = RALREVANConstant.THREE_DISTANCE;
					break;
				// BIAN, ZUAN and ZA share the "za" prefab and differ only in how Init and
				// GetCard handle it.
				case RALREVANShowCardType.BIAN:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za")) as GameObject;
					_distance = RALREVANConstant.TWO_DISTANCE;
					break;
				case RALREVANShowCardType.ZUAN:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za")) as GameObject;
					_distance = RALREVANConstant.TWO_DISTANCE;
					break;
				case RALREVANShowCardType.ZA:
					_go = GameObject.Instantiate(RALREVANModelManager.Instance.GetMahjong("za")) as GameObject;
					_distance = RALREVANConstant.TWO_DISTANCE;
					break;
				default:
					break;
			}
			// Init must run before the effect lookups below. It paints and rotates the
			// children of _go, and this object starts hidden.
			Init();
			// The effect animation and the effect child start disabled, the whole object is
			// hidden, and the game object is named after the raw message.
			_aEffect = _go.GetComponent<Animation>();
			_aEffect.enabled = false;
			_tEffect = _go.transform.Find("effect");
			_tEffect.gameObject.SetActive(false);
			_go.SetActive(false);
			_go.name = msg;
		}

		/// <summary>
		/// Turns a concealed kong face up. Only ANGANG and ZAANGANG change here; every other type
		/// is already face up after Init.
		/// </summary>
		public override void PlayFlopEffect()
		{
			// k indexes _cards and advances only on Mahjong children, so _cards needs at least as
			// many entries as the prefab has Mahjong tiles.
			int k = 0;
			if (_type == RALREVANShowCardType.ANGANG)
			{
				foreach (Transform t in _go.transform)
				{
					if (!t.name.Contains("Mahjong"))
						continue;
					string card = _cards[k];
					Debug.Log("PlayFlopEffect---ShowCardType.ANGANG--------------------" + card);

					// The effect_hua highlight is turned on only where the tile has that child.
					if(t.transform.Find("effect_hua") != null)
					{
						t.transform.Find("effect_hua").gameObject.SetActive(true);
					}

					Quaternion rota = t.transform.localRotation;
					// A 180 degree roll flips the tile face up. Init set the tile to zero
					// rotation with a back material.
					rota.eulerAngles = new Vector3(0, 0, 180);
					t.transform.localRotation = rota;

					t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
					++k;
				}
			}
			else if (_type == RALREVANShowCardType.ZAANGANG)
			{
				foreach (Transform t in _go.transform)
				{
					if (!t.name.Contains("Mahjong"))
						continue;
					string card = _cards[k];
					Debug.Log("PlayFlopEffect---ShowCardType.ZAANGANG--------------------" + card);

					if(t.transform.Find("effect_hua") != null)
					{
						t.transform.Find("effect_hua").gameObject.SetActive(true);
					}

					Quaternion rota = t.transform.localRotation;
					// Keeps the -90 yaw that Init gave ZAANGANG tiles and adds the 180 roll,
					// so the tiles stay sideways while flipping.
					rota.eulerAngles = new Vector3(0, -90, 180);
					t.transform.localRotation = rota;

					t.GetComponent<Renderer>().material  = RALREVANGameManage.Instance.GetNormalMaterial(card);
					++k;
				}
			}
		}

		/// <summary>
		/// Sets the face or back material of every tile child according to _type, then sets shadows
		/// through InitShadow for every type.
		/// </summary>
		public override void Init()
		{
			int k = 0;
			if (_type == RALREVANShowCardType.BIAN)
			{
				// A fourth card, when present, picks the order of the BIAN faces: 0 sets bOut and
				// any other number sets bIn. With only three cards neither flag is set, and this
				// branch assigns no face material.
				int special = -1;
				if(_cards.Count > 3)
				{
					special = Convert.ToInt32(_cards[3]);
				}
				// Holds the first three Mahjong children in order; a fourth would index past the
				// array.
				Transform[] transforms = new Transform[3]; 
				bool bIn = false,bOut = false;
				foreach (Transform t in _go.transform)
				{
					if (!t.name.Contains("Mahjong"))
						continue;
					String card = _cards[k];
					if(special != -1) 
					{
						if(special == 0)
						{
							bOut = true;//鸽子先出鸽子多
						}
						else
						{
							bIn = true;
						}
					}

					// k == 1 is the middle tile, and its shadow_za is hidden.
					if(k == 1 && t.transform.Find("shadow_za") != null)
					{
						t.transform.Find("shadow_za").gameObject.SetActive(false);
					}

					transforms[k++] = t;
				}

				// Example: cards a,b,c,0 show b,a,c, and cards a,b,c,1 show a,c,b.
				if(bOut)
				{
					transforms[0].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[1]);
					transforms[1].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
					transforms[2].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[2]);
				}
				else if(bIn)
				{
					transforms[0].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[0]);
					transforms[1].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[2]);
					transforms[2].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[1]);
				}
			}
			else if (_type == RALREVANShowCardType.ZUAN)
			{
				foreach (Transform t in _go.transform)
				{
					if (!t.name.Contains("Mahjong"))
						continue;
					String card = _cards[k];
					Debug.Log("ShowCardType.ZUAN--------------------" + card);

					if(k == 1 && t.transform.Find("shadow_za") != null)
					{
						t.transform.Find("shadow_za").gameObject.SetActive(false);
					}

					t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(card);
					++k;
				}
			}
			else if (_type == RALREVANShowCardType.ANGANG)
			{
				// Concealed kong: tiles get zero rotation and the same back material as the
				// backing pieces, so the faces stay hidden until PlayFlopEffect.
				foreach (Transform t in _go.transform)
				{
					if (t.name.Contains("Bg") || t.name.Contains("Mahjong"))
					{
						if (t.name.Contains("Mahjong"))
						{
							Quaternion rota = t.transform.localRotation;
							rota.eulerAngles = Vector3.zero;
							t.transform.localRotation = rota;
						}

						// For the back side, MySite and Right use bg_info_r and the other seats
						// use bg_info_l; the same rule repeats in the branches below.
						if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
						{
							t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
						}
						else
						{
							t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
						}
					}
				}
			}
			else if(_type == RALREVANShowCardType.ZAANGANG)
			{
				// Unlike ANGANG, the tiles here are turned to a -90 yaw.
				foreach (Transform t in _go.transform)
				{
					if (t.name.Contains("Bg") || t.name.Contains("Mahjong"))
					{
						if(t.name.Contains("Mahjong"))
						{
							Quaternion rota = t.transform.localRotation;
							rota.eulerAngles = new Vector3(0, -90, 0);
							t.transform.localRotation = rota;
						}

						if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
						{
							t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
						}
						else
						{
							t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
						}
					}
				}
			}
			else
			{
				// Covers MINGGANG, ZAGANG, PENG and ZA. Tiles take _cards in child order, and
				// backing pieces take the seat's back material.
				foreach (Transform t in _go.transform)
				{
					if (t.name.Contains("Mahjong"))
					{
						t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(_cards[k]);
						++k;
					}
					if (t.name.Contains("Bg"))
					{
						if (_site == RALREVANPlayerSite.MySite || _site == RALREVANPlayerSite.Right)
						{
							t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_r");
						}
						else
						{
							t.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_l");
						}
					}
				}
			}
			InitShadow();
		}

		//由于要摧中钻边，所以要改写显示牌面方法
		public override void GetCard(string curCard, List<GameObject> sameDowncards)
		{
			// Appends every tile that shows curCard to sameDowncards without clearing the list, so
			// results add up across calls on several groups.
			int k = 0;
			if (_type == RALREVANShowCardType.BIAN)
			{
				// BIAN may have swapped faces in Init, so _cards order no longer matches tile
				// order. The face is matched by material name instead.
				foreach (Transform t in _go.transform)
				{
					if (!t.name.Contains("Mahjong")) continue;
					string mat = t.GetComponent<Renderer>().material.name;
					// This is a substring match on the material name, so any material whose name
					// contains curCard counts.
					if(mat.Contains(curCard))
					{
						sameDowncards.Add(t.gameObject);
					}
				}
			}
			else if (_type == RALREVANShowCardType.ZUAN)
			{
				// ZUAN faces were set in _cards order in Init, so position k still matches the
				// tile.
				foreach (Transform t in _go.transform)
				{
					if (!t.name.Contains("Mahjong")) continue;
					
					string card = _cards[k];
					if(card == curCard)
					{
						sameDowncards.Add(t.gameObject);
					}
					++k;
				}
			}
			else
			{
				// For ANGANG and ZAANGANG the match uses _cards even while the tiles still show
				// their back.
				foreach (Transform t in _go.transform)
				{
					if (t.name.Contains("Mahjong"))
					{
						if (_cards[k] == curCard)
						{
							sameDowncards.Add(t.gameObject);
						}
						++k;
					}
				}
			}
		}
	}
}
