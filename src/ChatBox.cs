/*
 * Runs a networked chat and kill feed drawn with Unity's immediate-mode GUI. Incoming RPCs insert
 * messages at the front of a shared list, so the newest sits at the top. OnGUI draws and ages that
 * list on every pass and removes a message once its fadeout runs out. OnGUI also handles the
 * Tab-opened input field and sends typed text to every peer through the SendMessage RPC.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatBox : MonoBehaviour {

	public string input;
	public string playerName;
	bool typed;
	bool showed;
	public GUISkin skin;
	float timeTillNextMessage;
	float timeInBetween = 0.5f;
	List<Message> messages = new List<Message>();
	public string [] killingVerbs;
	public Vector2 generalOffset;
	public GameObject messagePrefab;
	public float messageOffset;
	public GUIStyle messageStyle;
	public float timeToLive;
	public float fadeoutTime;

	void OnGUI()
	{
		if(Network.isClient || Network.isServer)
		{
			for(int i = 0; i < messages.Count; i++)
			{
				Message message = messages[i];
				// Index 0 is the newest message and sits at the offset itself; with messageOffset
				// 20, the message at i = 2 is drawn 40 units lower.
				Vector2 messagePosition = new Vector2(generalOffset.x, generalOffset.y + (messageOffset * i));
				message.DisplayMessage(messagePosition, messageStyle);
				// OnGUI runs for each GUI event, several a frame, so messages age on the repaint alone.
				if(Event.current.type != EventType.Repaint)
				{
					continue;
				}
				message.timeToLive -= Time.deltaTime;
				if(message.timeToLive < 0)
				{
					message.fadeoutTime -= Time.deltaTime;
				}
				if(message.fadeoutTime < 0)
				{
					messages.Remove(message);
					// Remove shifts the later messages down one slot, so the index steps back to
					// avoid skipping the next one.
					i--;
				}
			}
			
			// Tab only opens the field; it closes again after Return is handled.
			if(!typed && Input.GetKeyDown(KeyCode.Tab))
			{
				typed = true;
			}
			else if(typed)
			{
				GUI.skin = skin;
				Rect pos = new Rect(Screen.width / 2 - 200, Screen.height*0.91f, 420, 60);
				GUI.BeginGroup (pos);
				GUI.SetNextControlName ("InputTextField");
				input = GUI.TextField(new Rect(0, 10, 420, 24), input, 128);
				GUI.FocusControl ("InputTextField");
				// showed stays false until the field has been drawn once, so Return is ignored
				// before that; the timestamp limits sends to one per timeInBetween seconds.
				if (Input.GetKeyDown (KeyCode.Return) && showed && timeTillNextMessage < Time.time) 
				{
					if(input != "")
					{
						// RPCMode.All includes the sender, which then adds its own line through
						// the same RPC.
						networkView.RPC("SendMessage", RPCMode.All, playerName, input);
					}
					input = "";
					typed = false;
					timeTillNextMessage = Time.time + timeInBetween;
				}
				GUI.EndGroup();
				showed = true;
			}
		}
	}
	
	[RPC]
	void SendMessage(string sender, string text)
	{
		string message = sender + ": " + text;
		// Chat lines live two seconds longer than kill and system lines.
		messages.Insert(0, new Message(timeToLive + 2, fadeoutTime, Color.white, message));
	}
	
	[RPC]
	void BroadCastKill(string whoDied, string whoKilled, int index)
	{
		// An index outside killingVerbs drops the kill message instead of throwing.
		if(killingVerbs == null || index < 0 || index >= killingVerbs.Length)
		{
			return;
		}
		string message = whoKilled + " " + killingVerbs[index] + " " + whoDied + "\n";
		messages.Insert(0, new Message(timeToLive, fadeoutTime, Color.red, message));
	}
	
	[RPC]
	public void BroadCastChatMessage(string message)
	{	
		messages.Insert(0, new Message(timeToLive, fadeoutTime, Color.yellow, message));
	}
}
