/*
 * Shows a four-seat score table instead of tiles. SetSettlement finds seat nodes "0" to "3" under
 * the panel and marks the winner, self-drawer or discarder. For each seat it adds a hu score from
 * data to gang, peng and chi scores parsed from exdata[1]. A positive total uses the win
 * background and green label; any other total uses the lose layout with the red label. SetImage
 * must be called before SetSettlement for head textures to load. The data_item field passes the
 * current seat's score node from SetSettlement to Show_score.
 */
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
/// <summary>
/// 回放结算界面类.

/// </summary>
public class SSWYPBSettlement_tdh : SSWYPBSettlement
{
    private GameObject _liuJv_title;
    /// <summary>
    /// Seat nodes found by the names "0" to "3"; SetSettlement adds them and then walks the list.
    /// </summary>
    List<GameObject> _Player_list;  
	/// <summary>
	/// Score node of the seat being handled; Show_score writes into it, so it is set before those
	/// calls.
	/// </summary>
	private GameObject data_item;

    /// <summary>
    /// Head image sources indexed by seat; while this is null, no textures are loaded.
    /// </summary>
    public string[] _view_player_image;

    public SSWYPBSettlement_tdh(GameObject settlement, string gameid) : base(settlement, gameid)
    {
        _Player_list = new List<GameObject>();

        _settlement = settlement;
    }

    public override void SetImage(string[] view_player_image) 
    {
        _view_player_image = view_player_image;

    }

    public override void SetSettlement(int[] data, string[] exdata, string[] names, List<string>[] handcards,
        List<MjVideoShowHand>[] downcards, string[] koupai_cards, ElteNo.CBase.FrdGamePartVideoStep lastStep)
    {
        _liuJv_title = _settlement.transform.Find("Spr_liujv").gameObject;

        // The panel must have children named "0" to "3", or Find returns null and .gameObject
        // throws.
        for (int i = 0; i < 4 ; i++)
        {
            _Player_list.Add(_settlement.transform.Find(i.ToString()).gameObject);   
        }
        string[] EventData = exdata;       
        // data[0] is the winner seat and data[1] the discarder seat, with -1 meaning none.
        int winNo = data[0];
        int winPoo = data[1];

		bool _is_win = false;//胡牌或者自摸
        string[] EventData_array = null;
        // If exdata is null, the method returns before any seat is changed; only the draw title
        // has been looked up.
        if (exdata == null)
            return;
        // One entry per seat, separated by ';', each a comma list of gang, peng and chi scores:
        // "2,0,1" for seat 0 gives gang 2, peng 0, chi 1.
        EventData_array = exdata[1].Split(';');


        // With no winner and no discarder, the draw title is shown, but scores are still filled in
        // for every seat.
        if (winNo == -1 && winPoo == -1)
        {
            _liuJv_title.SetActive(true);
        }
        else
        {
            _liuJv_title.SetActive(false);
        }
        // A winner with no discarder is a self-draw.
        if (winNo != -1 && winPoo == -1)
        {
            _is_win = true;
        }
        if (_Player_list != null)
        {
            for (int i = 0; i < _Player_list.Count; i++)
            {
                // The winner gets win_zimo or win and the discarder gets lose_pao; other seats get
                // no marker, and markers are only turned on here.
                if (i == winNo)
                {
                    if (_is_win == true)
                    {
                        _Player_list[i].transform.Find("win_zimo").gameObject.SetActive(true);                                           
                    }
                    else
                    {
                        _Player_list[i].transform.Find("win").gameObject.SetActive(true);
                    }
                }
                else if (i == winPoo)
                {
                    _Player_list[i].transform.Find("lose_pao").gameObject.SetActive(true);
                }
                // Both backgrounds are turned off first so that only the one chosen by the total's
                // sign ends up on.
                _Player_list[i].transform.Find("bgNor").gameObject.SetActive(false);
                _Player_list[i].transform.Find("bgWin").gameObject.SetActive(false);


                // The hu score for seat i is data[14 + i], or 0 if data is too short: with length
                // 16, seats 2 and 3 get 0.
                int hu_score = GetHuScore(i, 14, data);
                // int.Parse throws if a seat entry has fewer than three fields or a field is not a
                // number.
                int event_gang_score   = GetEventScore(i, 0, EventData_array);
                int event_peng_score   = GetEventScore(i, 1, EventData_array);              
				int event_chi_score = GetEventScore(i, 2, EventData_array);     
                // Example: hu 8, gang -2, peng 0, chi 1 gives 7, which selects the win layout.
                int final_score = hu_score + event_gang_score + event_peng_score + event_chi_score;

                // A total of zero goes to the lose layout with the red label.
                if (final_score > 0)
                {
                    _Player_list[i].transform.Find("bgWin").gameObject.SetActive(true);                  
                    data_item = _Player_list[i].transform.Find("Data_win").gameObject;
                    data_item.transform.Find("Label_fen_red").gameObject.SetActive(false);
                    data_item.transform.Find("Label_fen_green").gameObject.GetComponent<UILabel>().text=Score__to_string(final_score);
                    
                }
                else
                {
                    _Player_list[i].transform.Find("bgNor").gameObject.SetActive(true);
                    data_item = _Player_list[i].transform.Find("Data_lose").gameObject;
                    data_item.transform.Find("Label_fen_green").gameObject.SetActive(false);
                    data_item.transform.Find("Label_fen_red").gameObject.GetComponent<UILabel>().text = Score__to_string(final_score);
                }

                data_item.gameObject.SetActive(true);
                // Each call fills one child label of data_item, which was set just above for this
                // seat.
                Show_score("hu", hu_score);
                Show_score("gang", event_gang_score);              
				Show_score("peng", event_peng_score);    
                Show_score("chi", event_chi_score);

                GameObject _head_icon;
                _head_icon = _Player_list[i].transform.Find("Headicon/Texture").gameObject;
                if (_view_player_image != null)
                {
                    // Loads seat i's image source into the head texture node; _view_player_image
                    // needs an entry for each seat.
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(_head_icon, _view_player_image[i], -1);
                }
            }
        } 
    }
    //请从hu,gang,peng中选择child_name
    private void Show_score(string child_name, int score)
    {
        // The label gets a type prefix plus the signed score, e.g. "胡:" followed by "+" and the
        // formatted value.
        data_item.transform.Find(child_name).gameObject.GetComponent<UILabel>().text = GetType(child_name) + Score_int_to_string(score);

    }

    private int GetHuScore(int site, int index,int[] data)
    {
        // An index past the end of data gives 0 instead of throwing.
        if (site + index < data.Length)
        {
            return data[site + index];
        }
        return 0;
    }

    private int GetEventScore(int site, int index, string[] Event_score)
    {
        string[] scores = Event_score[site].Split(',');
        return int.Parse(scores[index]);
    }

    private string Score_int_to_string(int score)
    {
        // Positive scores get a leading "+"; zero and negative scores are passed to the formatter
        // unchanged.
        if (score == 0 || score<0)
        {
			return SSWYUnitConvert.GetPlayBackFloatString(score);
        }
        else if (score >0)
        {
			return "+" + SSWYUnitConvert.GetPlayBackFloatString(score);
        }
		return score.ToString ();
    }

	/// <summary>
	/// Same result as Score_int_to_string; used for the total labels.
	/// </summary>
	private string Score__to_string(int score)
	{
		return Score_int_to_string (score);
	}

    /// <summary>
    /// Any name other than hu, gang, peng or chi gets an empty prefix.
    /// </summary>
    private string GetType(string child_name)
    {
        switch (child_name)
        {								
		case "hu":
			return "胡:";				   
		case "gang":
            return "杠:";
        case "peng":
            return "碰:";
        case "chi":
            return "吃:";
        default:
			return string.Empty;
				 
        }
    }
}
