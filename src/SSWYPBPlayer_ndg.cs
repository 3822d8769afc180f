/*
 * Replay player that lets the base set the event label and then overrides the text for card types
 * 6 and 8. The type 6 text depends on whether the playback proxy's current game id equals "hxmj".
 */
using BririBex;

public class SSWYPBPlayer_ndg : SSWYPBPlayer
{
	private RALREVANPlayBackPController proxy;

	public SSWYPBPlayer_ndg(int seat) : base(seat)
	{
		// The "as" cast leaves proxy null if the registered proxy is of another type.
		this.proxy = (GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController);
	}

	public override void ShowEvent(int cardType)
	{
		base.ShowEvent(cardType);
		switch (cardType)
		{
		case 6:
			if (this.proxy.sCurPlayBackGameId == "hxmj")
			{
				this.cardEvent.text = base.GetOrangeString("边");
			}
			else
			{
				this.cardEvent.text = base.GetOrangeString("钻");
			}
			break;
		case 8:
			this.cardEvent.text = base.GetOrangeString("砸");
			break;
		}
	}
}
