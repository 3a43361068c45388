/*
 * Google Play Games events API: fetch all events or one by ID, from cache or network, with a
 * status callback, and raise an event's count by a uint step amount, which cannot be negative.
 */
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    public enum EventVisibility
    {
        Hidden = 1,
        Revealed = 2
    }

    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
