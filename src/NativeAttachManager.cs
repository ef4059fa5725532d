/*
 * Bridges the game to Android Java code for push registration and local notifications. The static
 * methods build a Java object or call a static Java method on each call to schedule, cancel or
 * query a notification by id. A single static Java registration object is created in RunRegistGcm
 * and read by GetRegisterationId. The component starts registration on Awake, then on enable polls
 * every five seconds until an id arrives and stores it. SendPushRegistPushToken sends that stored
 * id to the server, so it succeeds only after the poll has filled the field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NativeAttachManager : SingletonMonoBehaviour<NativeAttachManager>
{
	public string GetStoredRegistrationIdProperty
	{
		get
		{
			return this.registrationId;
		}
	}

	private static string SenderId
	{
		get
		{
			return "YOUR_GCM_SENDER_ID";
		}
	}

	public static void DeleteNativeLocalNotification()
	{
		// Cancels one native notification for each LocalPushManager.PushSlot value, using the enum
		// value's integer as the id; ids outside that enum are left scheduled.
		foreach (LocalPushManager.PushSlot pushSlot in Enum.GetValues(typeof(LocalPushManager.PushSlot)))
		{
			NativeAttachManager.CallCancel((int)pushSlot);
		}
	}

	public static void DeleteNativeLocalNotificationWithId(int id)
	{
		NativeAttachManager.CallCancel(id);
	}

	// the same native calls under the names LocalPushManager uses
	public static void ReportAllUserUpdates() { DeleteNativeLocalNotification(); }
	public static void ReportAllUserNotifications() { DeleteNativeLocalNotification(); }
	public static void SendTypeNotification(int id) { DeleteNativeLocalNotificationWithId(id); }
	public static void SendEventId(int id) { DeleteNativeLocalNotificationWithId(id); }
	public static void SendVoiceControlOption(int id, string message, int delay) { SetNativeLocalNotification(id, message, delay); }
	public static void SendEnemySkillList(int id, string message, int delay) { SetNativeLocalNotification(id, message, delay); }

	public static void RunRegistGcm()
	{
		NativeAttachManager.gcmManager = new AndroidJavaObject("jp.clinks.lib.gcm.GcmManager", new object[]
		{
			NativeAttachManager.SenderId
		});
		// Starts registration on the Java side; the id is not returned here but read later from
		// the object's mRegisterationId field.
		NativeAttachManager.gcmManager.Call("regist", new object[0]);
	}

	public static string GetRegisterationId()
	{
		// With no registration object yet, one is created and registration started before the
		// read, so the first read may still find no id.
		if (NativeAttachManager.gcmManager == null)
		{
			NativeAttachManager.gcmManager = new AndroidJavaObject("jp.clinks.lib.gcm.GcmManager", new object[]
			{
				NativeAttachManager.SenderId
			});
			NativeAttachManager.RunRegistGcm();
		}
		string registrationId = NativeAttachManager.gcmManager.Get<string>("mRegisterationId");
		// A missing Java id arrives as null and is mapped to an empty string, so callers can test
		// it with string.IsNullOrEmpty.
		return (registrationId != null) ? registrationId : string.Empty;
	}

	public static int CheckNaitiveNotificationDelay(int id)
	{
		return new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager").CallStatic<int>("getDelayTime", new object[]
		{
			id
		});
	}

	public static void CallCancel(int id)
	{
		new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager").CallStatic("cancel", new object[]
		{
			id
		});
	}

	public static void SetNativeLocalNotification(int id, string message, int delay)
	{
		AndroidJavaObject androidJavaObject = new AndroidJavaObject("jp.clinks.lib.notification.NotificationData", new object[]
		{
			id,
			message,
			delay
		});
		new AndroidJavaClass("jp.clinks.lib.notification.NotificationManager").CallStatic("send", new object[]
		{
			androidJavaObject
		});
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void Awake()
	{
		bool wasInitialized = SingletonMonoBehaviour<NativeAttachManager>.IsInitialized;
		base.Awake();
		// DontDestroyOnLoad is applied only when this Awake call is the one that initialized the
		// singleton, so a later duplicate is not marked.
		if (!wasInitialized && SingletonMonoBehaviour<NativeAttachManager>.IsInitialized)
		{
			UnityEngine.Object.DontDestroyOnLoad(this);
		}
		NativeAttachManager.RunRegistGcm();
	}

	public void SendPushRegistPushToken()
	{
		this.StartCoroutine(this.RegistPushTokenRoutine());
	}

	private void OnEnable()
	{
		this.StartCoroutine(this.RegistrationRetryRoutine());
	}

	private void OnDisable()
	{
	}

	private IEnumerator RegistrationRetryRoutine()
	{
		while (string.IsNullOrEmpty(this.registrationId))
		{
			yield return new WaitForSeconds(5f);
			this.registrationId = NativeAttachManager.GetRegisterationId();
		}
		this.OnRegistrationIdReceived(this.registrationId);
	}

	private IEnumerator RegistPushTokenRoutine()
	{
		float waitTime = 10f;
		// Waits at most about ten seconds of frame time for the id; on timeout the routine ends
		// without sending a request. At 60 fps that is about 600 checks.
		while (string.IsNullOrEmpty(this.GetStoredRegistrationIdProperty))
		{
			waitTime -= Time.deltaTime;
			if (waitTime <= 0f)
			{
				yield break;
			}
			yield return null;
		}
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.UserId;
		parameters["deviceCode"] = BuildConfig.PlatformCode;
		parameters["devicePushToken"] = this.GetStoredRegistrationIdProperty;
		Api.Request("common/registPushToken", parameters, new Action<object>(this.OnPushTokenRegistered), (Func<IEnumerator>)null);
	}

	private void OnPushTokenRegistered(object response)
	{
	}

	private void OnRegistrationIdReceived(string id)
	{
		this.registrationId = NativeAttachManager.GetRegisterationId();
	}

	/// <summary>
	/// Stays empty until the retry routine gets a non-empty id; other code reads it through
	/// GetStoredRegistrationIdProperty.
	/// </summary>
	private string registrationId = string.Empty;

	private static AndroidJavaObject gcmManager;
}
