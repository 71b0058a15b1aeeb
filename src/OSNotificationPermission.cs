/*
 * Lists the three notification permission states as a serializable enum.
 */
using System;


#pragma warning disable 0219
[Serializable]
public enum OSNotificationPermission {
    NotDetermined, Authorized, Denied
}
