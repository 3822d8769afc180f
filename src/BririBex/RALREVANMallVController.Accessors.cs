/*
 * Keeps the controller's subscriber lists for seven events and sets two boolean flags. Every event
 * accessor uses the same lock-free loop: it reads a snapshot of the backing handler field, builds
 * a new combined or reduced delegate from it, and publishes that with a compare-exchange. If
 * another thread changed the field in the meantime, it retries on the newer list. Nothing here
 * raises an event or reads a flag. This part only maintains the delegate lists and writes
 * _sliderout and _bsendingData.
 */
using System;

namespace BririBex
{
	public partial class RALREVANMallVController : RALREVANViewBase
	{
		/// <summary>
		/// Handlers run in the order they were added, because Combine appends. Subscribing the same
		/// handler twice makes it run twice each time the event is raised.
		/// </summary>
		public event Action beantocard
		{
			add
            {
				// The field is read only once, before the loop. Each retry works from the value
				// that CompareExchange returned, which is the field's current content at that
				// moment.
				Action action = this.beantocardHandler;
                Action action2;
                do
                {
                    action2 = action;
                    // Combine treats null as an empty list. With a null field and handler h,
                    // value2 is just h. With field [h1] it is [h1, h]. A null value leaves action2
                    // unchanged, so the exchange stores the same list.
                    Action value2 = (Action)Delegate.Combine(action2, value);
                    // CompareExchange stores value2 only if beantocardHandler still equals the snapshot action2,
                    // and it returns what was actually there. A mismatch means another thread
                    // subscribed or unsubscribed in between, so the loop retries on that fresh
                    // list instead of overwriting and losing the other change.
                    action = System.Threading.Interlocked.CompareExchange<Action>(ref this.beantocardHandler, value2, action2);
                }
                while (action != action2);
            }
            remove
            {
				Action action = this.beantocardHandler;
                Action action2;
                do
                {
                    action2 = action;
                    // Delegate.Remove drops only the last occurrence of value, and leaves the list
                    // unchanged if value was never added. Removing the final handler leaves beantocardHandler
                    // null, so anything raising this event must check for null first.
                    Action value2 = (Action)Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<Action>(ref this.beantocardHandler, value2, action2);
                }
                while (action != action2);
            }
		}

		/// <summary>
		/// This event uses the same add/remove pattern as beantocard but keeps its own backing
		/// field. Handlers of the two events never mix.
		/// </summary>
		public event Action beantodiamond
		{
			add
            {
				Action action = this.beantodiamondHandler;
                Action action2;
                do
                {
                    action2 = action;
                    Action value2 = (Action)Delegate.Combine(action2, value);
                    // Worked contention case: this thread snapshots [h1] while another stores [h1,
                    // h2]. The exchange then returns [h1, h2], which differs from [h1], so the
                    // loop runs again and builds [h1, h2, h3] instead of [h1, h3].
                    action = System.Threading.Interlocked.CompareExchange<Action>(ref this.beantodiamondHandler, value2, action2);
                }
                while (action != action2);
            }
            remove
            {
				Action action = this.beantodiamondHandler;
                Action action2;
                do
                {
                    action2 = action;
                    // Removal example: with [h1, h2, h1], removing h1 leaves [h1, h2]. Removing h2
                    // from [h2] leaves null.
                    Action value2 = (Action)Delegate.Remove(action2, value);
                    action = System.Threading.Interlocked.CompareExchange<Action>(ref this.beantodiamondHandler, value2, action2);
                }
                while (action != action2);
            }
		}

		/// <summary>
		/// The accessors need casts because Delegate.Combine and Delegate.Remove are typed as plain
		/// Delegate. The loop itself is the same as for the Action events.
		/// </summary>
		public event RALREVANMallVController.SelectPXToDouEvent selectexpxtodou
		{
			add
			{
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouEvent = this.selectexpxtodouHandler;
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouEvent2;
				do
				{
					selectPXToDouEvent2 = selectPXToDouEvent;
					// Both operands have the same delegate type, so Combine yields a
					// SelectPXToDouEvent and the cast succeeds. Combine throws ArgumentException
					// only when the two delegate types differ.
					RALREVANMallVController.SelectPXToDouEvent value2 = (RALREVANMallVController.SelectPXToDouEvent)Delegate.Combine(selectPXToDouEvent2, value);
					selectPXToDouEvent = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.SelectPXToDouEvent>(ref this.selectexpxtodouHandler, value2, selectPXToDouEvent2);
				}
				while (selectPXToDouEvent != selectPXToDouEvent2);
			}
            remove
            {
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouEvent = this.selectexpxtodouHandler;
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouEvent2;
				do
				{
					selectPXToDouEvent2 = selectPXToDouEvent;
					// If value is not in the list, Remove returns the same instance. The exchange
					// then stores an identical reference and the loop ends after one pass.
					RALREVANMallVController.SelectPXToDouEvent value2 = (RALREVANMallVController.SelectPXToDouEvent)Delegate.Remove(selectPXToDouEvent2, value);
					selectPXToDouEvent = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.SelectPXToDouEvent>(ref this.selectexpxtodouHandler, value2, selectPXToDouEvent2);
				}
				while (selectPXToDouEvent != selectPXToDouEvent2);
            }
		}

		/// <summary>
		/// This event shares the SelectPXToDouEvent type with selectexpxtodou but keeps its
		/// handlers in selectexpxtodiamondHandler. Subscribers to one are never called through the other.
		/// </summary>
		public event RALREVANMallVController.SelectPXToDouEvent selectexpxtodiamond
		{
			add
			{
				// The local's name differs from the delegate type, but the type is
				// SelectPXToDouEvent and the logic matches selectexpxtodou. Only the target field
				// is selectexpxtodiamondHandler.
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouToZuanShiEvent = this.selectexpxtodiamondHandler;
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouEvent;
				do
				{
					selectPXToDouEvent = selectPXToDouToZuanShiEvent;
					RALREVANMallVController.SelectPXToDouEvent value2 = (RALREVANMallVController.SelectPXToDouEvent)Delegate.Combine(selectPXToDouEvent, value);
					selectPXToDouToZuanShiEvent = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.SelectPXToDouEvent>(ref this.selectexpxtodiamondHandler, value2, selectPXToDouEvent);
				}
				while (selectPXToDouToZuanShiEvent != selectPXToDouEvent);
			}
            remove
            {
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouToZuanShiEvent = this.selectexpxtodiamondHandler;
				RALREVANMallVController.SelectPXToDouEvent selectPXToDouEvent;
				do
				{
					selectPXToDouEvent = selectPXToDouToZuanShiEvent;
					RALREVANMallVController.SelectPXToDouEvent value2 = (RALREVANMallVController.SelectPXToDouEvent)Delegate.Remove(selectPXToDouEvent, value);
					selectPXToDouToZuanShiEvent = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.SelectPXToDouEvent>(ref this.selectexpxtodiamondHandler, value2, selectPXToDouEvent);
				}
				while (selectPXToDouToZuanShiEvent != selectPXToDouEvent);
            }
		}

		/// <summary>
		/// This event follows the same compare-exchange pattern, with sharepastqqHandler as its own
		/// backing list.
		/// </summary>
		public event RALREVANMallVController.SharePasteQQBtn sharepastqq
		{
			add
			{
				RALREVANMallVController.SharePasteQQBtn sharePasteQQBtn = this.sharepastqqHandler;
				RALREVANMallVController.SharePasteQQBtn sharePasteQQBtn2;
				do
				{
					sharePasteQQBtn2 = sharePasteQQBtn;
					RALREVANMallVController.SharePasteQQBtn value2 = (RALREVANMallVController.SharePasteQQBtn)Delegate.Combine(sharePasteQQBtn2, value);
					// The loop ends once the exchange returns the snapshot it compared against,
					// which means value2 is now stored in sharepastqqHandler.
					sharePasteQQBtn = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.SharePasteQQBtn>(ref this.sharepastqqHandler, value2, sharePasteQQBtn2);
				}
				while (sharePasteQQBtn != sharePasteQQBtn2);
			}
            remove
            {
				RALREVANMallVController.SharePasteQQBtn sharePasteQQBtn = this.sharepastqqHandler;
				RALREVANMallVController.SharePasteQQBtn sharePasteQQBtn2;
				do
				{
					sharePasteQQBtn2 = sharePasteQQBtn;
					RALREVANMallVController.SharePasteQQBtn value2 = (RALREVANMallVController.SharePasteQQBtn)Delegate.Remove(sharePasteQQBtn2, value);
					sharePasteQQBtn = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.SharePasteQQBtn>(ref this.sharepastqqHandler, value2, sharePasteQQBtn2);
				}
				while (sharePasteQQBtn != sharePasteQQBtn2);
            }
		}

		/// <summary>
		/// This event keeps its own list in sharesavepictureHandler, separate from sharesavephoto
		/// even though the two names are alike.
		/// </summary>
		public event RALREVANMallVController.ShareSavePictureBtn sharesavepicture
		{
			add
			{
				RALREVANMallVController.ShareSavePictureBtn shareSavePictureBtn = this.sharesavepictureHandler;
				RALREVANMallVController.ShareSavePictureBtn shareSavePictureBtn2;
				do
				{
					shareSavePictureBtn2 = shareSavePictureBtn;
					RALREVANMallVController.ShareSavePictureBtn value2 = (RALREVANMallVController.ShareSavePictureBtn)Delegate.Combine(shareSavePictureBtn2, value);
					// Because the retry rebuilds value2 from the freshest list each time, a
					// subscription that races another ends up in the field together with it.
					shareSavePictureBtn = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.ShareSavePictureBtn>(ref this.sharesavepictureHandler, value2, shareSavePictureBtn2);
				}
				while (shareSavePictureBtn != shareSavePictureBtn2);
			}
            remove
            {
				RALREVANMallVController.ShareSavePictureBtn shareSavePictureBtn = this.sharesavepictureHandler;
				RALREVANMallVController.ShareSavePictureBtn shareSavePictureBtn2;
				do
				{
					shareSavePictureBtn2 = shareSavePictureBtn;
					RALREVANMallVController.ShareSavePictureBtn value2 = (RALREVANMallVController.ShareSavePictureBtn)Delegate.Remove(shareSavePictureBtn2, value);
					shareSavePictureBtn = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.ShareSavePictureBtn>(ref this.sharesavepictureHandler, value2, shareSavePictureBtn2);
				}
				while (shareSavePictureBtn != shareSavePictureBtn2);
            }
		}

		/// <summary>
		/// This event uses the same pattern over sharesavephotoHandler. Each of the seven events
		/// owns exactly one backing field here.
		/// </summary>
		public event RALREVANMallVController.ShareSavePhotoBtn sharesavephoto
		{
			add
			{
				RALREVANMallVController.ShareSavePhotoBtn shareSavePhotoBtn = this.sharesavephotoHandler;
				RALREVANMallVController.ShareSavePhotoBtn shareSavePhotoBtn2;
				do
				{
					shareSavePhotoBtn2 = shareSavePhotoBtn;
					RALREVANMallVController.ShareSavePhotoBtn value2 = (RALREVANMallVController.ShareSavePhotoBtn)Delegate.Combine(shareSavePhotoBtn2, value);
					// On a successful exchange, the returned reference equals shareSavePhotoBtn2,
					// and that equality check is the loop's only exit.
					shareSavePhotoBtn = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.ShareSavePhotoBtn>(ref this.sharesavephotoHandler, value2, shareSavePhotoBtn2);
				}
				while (shareSavePhotoBtn != shareSavePhotoBtn2);
			}
            remove
            {
				RALREVANMallVController.ShareSavePhotoBtn shareSavePhotoBtn = this.sharesavephotoHandler;
				RALREVANMallVController.ShareSavePhotoBtn shareSavePhotoBtn2;
				do
				{
					shareSavePhotoBtn2 = shareSavePhotoBtn;
					RALREVANMallVController.ShareSavePhotoBtn value2 = (RALREVANMallVController.ShareSavePhotoBtn)Delegate.Remove(shareSavePhotoBtn2, value);
					shareSavePhotoBtn = System.Threading.Interlocked.CompareExchange<RALREVANMallVController.ShareSavePhotoBtn>(ref this.sharesavephotoHandler, value2, shareSavePhotoBtn2);
				}
				while (shareSavePhotoBtn != shareSavePhotoBtn2);
            }
		}

		/// <summary>
		/// The property has no getter, so callers can set the flag but only the class can read
		/// _sliderout.
		/// </summary>
		public bool sliderout
		{
			set
			{
				// This is a plain field write with no compare-exchange, unlike the event
				// accessors. Each set replaces the previous value outright.
				this._sliderout = value;
			}
		}

		/// <summary>
		/// This property is write-only like sliderout. It sets _bsendingData and has no
		/// getter.
		/// </summary>
		public bool sendingData
		{
			set
			{
				// Setting the same value again changes nothing. The last value written is what the
				// field holds.
				this._bsendingData = value;
			}
		}
	}
}
