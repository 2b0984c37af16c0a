/*
 * Declares the billing event-listener contract, the two handler delegate shapes it accepts, and
 * two enums for purchase states and dialog results. Listeners are keyed either by a string name or
 * by an integer ID, and a handler either takes no arguments or receives a CEvent. Only signatures
 * appear here, with no dispatching behaviour.
 */
namespace Ralvoro.Google.Billing {
	using UnityEngine;
	using NativeDialogModes;
	using Ralvoro.Utils;
	/// <summary>
	/// Each add and remove method has four overloads, one for each pair of key type (string or int)
	/// and handler type (plain or data). dispatchEvent and dispatch have identical overload sets.
	/// </summary>
	public interface BillingIDispatcher {
		void addEventListener(string eventName, EventHandlerFunction handler);
		
		void addEventListener(int eventID, EventHandlerFunction handler);
		
		void addEventListener(string eventName, DataEventHandlerFunction handler);
		
		void addEventListener(int eventID, DataEventHandlerFunction handler);
		
		void removeEventListener(string eventName, EventHandlerFunction handler);
		
		void removeEventListener(int eventID, EventHandlerFunction handler);
		
		void removeEventListener(string eventName, DataEventHandlerFunction handler);
		
		void removeEventListener(int eventID, DataEventHandlerFunction handler);

		void dispatchEvent(int eventID);

		void dispatchEvent(int eventID, object data);

		void dispatchEvent(string eventName);

		void dispatchEvent(string eventName, object data);

		void dispatch(int eventID);

		void dispatch(int eventID, object data);

		void dispatch(string eventName);

		void dispatch(string eventName, object data);

		void clearEvents();
	}
}

namespace Ralvoro.Google.Billing {
	using UnityEngine;
	using Ralvoro.Utils;
	public delegate void EventHandlerFunction();
	/// <summary>
	/// A data handler receives a CEvent, while an EventHandlerFunction gets nothing.
	/// </summary>
	public delegate void DataEventHandlerFunction(CEvent e);
}

namespace Ralvoro.Google.Billing {
	public enum GooglePurchaseState {
		/// <summary>
		/// Only PURCHASED is given a value, so CANCELED is 1 and REFUNDED is 2. This matters when
		/// casting integers to this enum.
		/// </summary>
		PURCHASED = 0,
		CANCELED,
		REFUNDED
	};
}

namespace Ralvoro.Google.Billing {
	public enum AndroidDialogResult {
		/// <summary>
		/// The values run implicitly from YES = 0 through CLOSED = 5.
		/// </summary>
		YES,
		NO,
		RATED,
		REMIND,
		DECLINED,
		CLOSED
	};
}
