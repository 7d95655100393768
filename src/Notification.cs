using UnityEngine;

/// <summary>
/// Notification, собственно то что мы и рассылаем по нашему шаблону "Observer"
/// </summary>

[System.Serializable]
public class Notification{

	public object sender;
	public string name;
	public object data;
	
	/// <summary>
	/// With this constructor, data is null, so receivers must allow for that.
	/// </summary>
	public Notification(object aSender, string aName) 
	{
		this.sender = aSender;
		this.name = aName;
		this.data = null;
	}
	
	public Notification(object aSender, string aName, object aData) 
	{
		this.sender = aSender;
		this.name = aName;
		this.data = aData;
	}
}
