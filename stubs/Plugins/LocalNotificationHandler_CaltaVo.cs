/*
 * Stands in for the device's local notifications. Nothing is posted: each scheduled notification is
 * printed with its id and message.
 */
using UnityEngine;

public class LocalNotificationHandler_CaltaVo : MonoBehaviour
{
    public static LocalNotificationHandler_CaltaVo Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ScheduleNotification(int id, string message)
    {
        Debug.Log("Notifications: #" + id + " scheduled: " + message);
    }
}
