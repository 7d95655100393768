using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The one shared center of the "Observer" pattern: a Notification posted under a name goes to
/// every component registered for that name.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;

	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter () {
		if (defaultCenter == null)
			defaultCenter = new NotificationCenter();
		return defaultCenter;
	}

	public virtual void AddObserver (Component observer, string name) {
		if (!observers.ContainsKey(name))
			observers[name] = new List<Component>();
		if (!observers[name].Contains(observer))
			observers[name].Add(observer);
	}

	/// <summary>
	/// Sends the notification as the message of its name. Observers destroyed with their scene are
	/// dropped.
	/// </summary>
	public virtual void PostNotification (object aSender, string aName) {
		List<Component> list;
		if (!observers.TryGetValue(aName, out list))
			return;
		list.RemoveAll(observer => !observer);
		Notification notification = new Notification(aSender, aName);
		foreach (Component observer in list.ToArray())
			observer.SendMessage(aName, notification);
	}
}
