/*
 * Holds four string values for one seat, set once in the constructor and read through properties.
 * The public site field is the key under which RALREVANBankerPController stores it.
 */
using BririBex;

namespace ZalvaFen
{
	public class RALREVANBankerInfo
	{
		public RALREVANPlayerSite _site;

		private string _zuo;

		private string _la;

		private string _pao;

		private string _ti;

		/// <summary>
		/// The parameter order is zuo, pao, ti, la, and callers must match it.
		/// </summary>
		public RALREVANBankerInfo(RALREVANPlayerSite site, string zuo, string pao, string ti, string la)
		{
			this._zuo = string.Empty;
			this._la = string.Empty;
			this._pao = string.Empty;
			this._ti = string.Empty;
			this._site = site;
			this._zuo = zuo;
			this._la = la;
			this._pao = pao;
			this._ti = ti;
		}

		public string Zuo
		{
			get
			{
				return this._zuo;
			}
		}

		public string La
		{
			get
			{
				return this._la;
			}
		}

		public string Pao
		{
			get
			{
				return this._pao;
			}
		}

		public string Ti
		{
			get
			{
				return this._ti;
			}
		}
	}
}
