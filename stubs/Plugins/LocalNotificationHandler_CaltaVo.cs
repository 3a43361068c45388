/*
 * Stands in for the device's local notifications. Nothing is posted: each scheduled notification is
 * recorded by id with its message.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalNotificationHandler_CaltaVo : MonoBehaviour
{
    public static LocalNotificationHandler_CaltaVo Instance;

    /// <summary>Scheduled notifications: id and message (a later one with the same id replaces it).</summary>
    public readonly Dictionary<int, string> Scheduled = new Dictionary<int, string>();

    void Awake()
    {
        Instance = this;
    }

    public void ScheduleNotification(int id, string message)
    {
        Scheduled[id] = message;
        Debug.Log("Notifications: #" + id + " scheduled: " + message);
    }
}
