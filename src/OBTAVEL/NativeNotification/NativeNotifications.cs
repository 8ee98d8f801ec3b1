using UnityEngine;

namespace OBTAVEL.NativeNotification
{
	/// <summary>
	/// Local notifications through the native notification plugin: the Builder schedules one, CallNative asks the plugin
	/// a question by its Java method's name.
	/// </summary>
	public static class NativeNotifications
	{
		const string plugin_class = "com.obtavel.nativenotification.NativeNotifications";

		public static T CallNative<T>(string java_method)
		{
			using (AndroidJavaClass plugin = new AndroidJavaClass(plugin_class))
				return plugin.CallStatic<T>(java_method);
		}

		/// <summary>
		/// A notification with a title and a message, shown after a delay; Build hands it to the plugin.
		/// </summary>
		public class Builder
		{
			readonly string title;
			readonly string message;
			int delay_seconds;
			string open_intent = "";
			int style_type;
			string background = "";

			public Builder(string title, string message)
			{
				this.title = title;
				this.message = message;
			}

			public Builder DelaySeconds(int seconds)
			{
				delay_seconds = seconds;
				return this;
			}

			/// <summary>
			/// The action the app is opened with when the notification is tapped.
			/// </summary>
			public Builder OpenIntent(string action)
			{
				open_intent = action;
				return this;
			}

			public Builder StyleType(int style)
			{
				style_type = style;
				return this;
			}

			/// <summary>
			/// The name of the drawable resource behind the notification.
			/// </summary>
			public Builder Background(string resource)
			{
				background = resource;
				return this;
			}

			public void Build()
			{
				Debug.Log("NativeNotifications: \"" + title + "\" in " + delay_seconds + " s, opens " + open_intent);
				using (AndroidJavaClass plugin = new AndroidJavaClass(plugin_class))
					plugin.CallStatic("scheduleNotification", title, message, delay_seconds, open_intent, style_type, background);
			}
		}
	}
}
