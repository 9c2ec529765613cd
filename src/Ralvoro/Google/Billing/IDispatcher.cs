namespace Ralvoro.Google.Billing
{
	/// <summary>
	/// A listener that takes the event object for the dispatched data.
	/// </summary>
	public delegate void DataEventHandlerFunction(CEvent e);
	public delegate void EventHandlerFunction();

	/**
	 * Interface for event dispatching.
	 */
	public interface BillingIDispatcher
	{
		/**
		 * Register listener. 
		 * 
		 * @param	eventName	The name of the event for which to listen.
		 * @param	handler		The instance of the callback method.
		 */
		void addEventListener( string eventName, EventHandlerFunction handler );
		/// <summary>
		/// Each listener can be registered by event name or by integer id. The two keys are
		/// separate overloads, and the interface does not state whether a name and an id ever
		/// match.
		/// </summary>
		void addEventListener( int eventID, EventHandlerFunction handler );

		/// <summary>
		/// Listeners that take data use separate overloads, so a handler must be added and removed
		/// with the same delegate type.
		/// </summary>
		void addEventListener( string eventName, DataEventHandlerFunction handler );
		void addEventListener( int eventID, DataEventHandlerFunction handler );
		
		/**
		 * Unregister listener.
		 * 
		 * @param	eventName	The name of the event for which to listen.
		 * @param	handler		The instance of the callback method.
		 */
		void removeEventListener( string eventName, EventHandlerFunction handler );
		/// <summary>
		/// To remove a listener, the same key and handler that registered it must be passed.
		/// </summary>
		void removeEventListener( int eventID, EventHandlerFunction handler );

		void removeEventListener( string eventName, DataEventHandlerFunction handler );
		void removeEventListener( int eventID, DataEventHandlerFunction handler );
		
		/**
		 * Invokes the event that will cause all registered event listeners with the specified eventName to execute.
		 * Invokes the event that will cause all registered event listeners with the specified eventID to execute.
		 * 
		 * @param	eventName	The name of the event for which to dispatch.
		 */
		void dispatchEvent( int eventID );
		/// <summary>
		/// The data overloads pass an object to data listeners; plain overloads carry none.
		/// </summary>
		void dispatchEvent( int eventID, object data );

		void dispatchEvent( string eventName );
		void dispatchEvent( string eventName, object data );
		
		/**
		 * Alias for the dispatchEvent( ... ) method.
		 * 
		 * @param	eventName	The name of the event for which to dispatch.
		 */
		void dispatch( int eventID );
		/// <summary>
		/// Same behaviour as dispatchEvent, kept as a shorter name.
		/// </summary>
		void dispatch( int eventID, object data );

		void dispatch( string eventName );
		void dispatch( string eventName, object data );

		/**
		 * Clear all event listeners.
		 */
		void clearEvents();
	}
}
