/*
 * Holds one round's result: the winning and losing seat numbers, the current card, a card string
 * and one bankruptcy flag per seat. The constructor marks the info as initialised. Reset sets the
 * result back to -2, clears the flags and clears IsInit, but keeps the name, cards, current card
 * and game type.
 */
using System;
using System.Collections.Generic;
using ElteNo.GameHall;

namespace ZalvaFen
{
	public class RALREVANGameInfo
	{
		private RALREVANGameType _gType;

		private string _name;

		private int _win;

		private int _lose;

		private string _curCard;

		private string _cards;

		private bool _isInit;

		private List<int> _isBankruptcy;

		public RALREVANGameInfo(int win, int lose, string card)
		{
			this._name = string.Empty;
			// -2 marks "no result"; Reset restores it.
			this._win = -2;
			this._lose = -2;
			this._curCard = string.Empty;
			this._cards = string.Empty;
			this._win = win;
			this._lose = lose;
			this._curCard = card;
			this._isInit = true;
			// A new object has no list yet, so this branch always creates one.
			if (this._isBankruptcy == null)
			{
				this._isBankruptcy = new List<int>();
			}
			else
			{
				this._isBankruptcy.Clear();
			}
		}

		public void Reset()
		{
			this._isInit = false;
			this._win = -2;
			this._lose = -2;
			if (this._isBankruptcy == null)
			{
				this._isBankruptcy = new List<int>();
			}
			else
			{
				this._isBankruptcy.Clear();
			}
		}

		public RALREVANGameType GType
		{
			get
			{
				return this._gType;
			}
			set
			{
				this._gType = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
		}

		public int WinSite
		{
			get
			{
				return this._win;
			}
		}

		public int LoseSite
		{
			get
			{
				return this._lose;
			}
		}

		public string Cards
		{
			get
			{
				return this._cards;
			}
			set
			{
				this._cards = value;
			}
		}

		public string CurCard
		{
			get
			{
				return this._curCard;
			}
		}

		public bool IsInit
		{
			get
			{
				return this._isInit;
			}
		}

		public List<int> BankruptcyInfo
		{
			get
			{
				return this._isBankruptcy;
			}
		}

		/// <summary>
		/// Replaces any earlier flags with four integers in argument order. A non-numeric value
		/// throws FormatException.
		/// </summary>
		public void InitBankruptcyInfo(string site0, string site1, string site2, string site3)
		{
			this._isBankruptcy.Clear();
			this._isBankruptcy.Add(Convert.ToInt32(site0));
			this._isBankruptcy.Add(Convert.ToInt32(site1));
			this._isBankruptcy.Add(Convert.ToInt32(site2));
			this._isBankruptcy.Add(Convert.ToInt32(site3));
		}
	}
}
