/*
 * Runs a timed, branching dialogue. Setup_Conversation or Setup_Self_Talk shows a line and starts
 * a timer. Update hides the line when the timer reaches a length-based duration, then for
 * conversations shows up to three numbered choices and waits for a click. The clicked index picks
 * the next part from the link table, and -1 ends the conversation.
 */
using UnityEngine;

public class DialogueSystem : MonoBehaviour {

	public chooseText[] choiceText;

	public GUIText[] speechText;
	
	/// <summary>
	/// Indexed as [part][0][0] for the spoken line and [part][1][i] for choice i's text;
	/// conversationLinks[part][i] is the part that choice i leads to.
	/// </summary>
	private string[][][] conversation; 
	private int[][] conversationLinks;
	
	private float textTimer = 0.0f;
	private float textTime = 3.0f;
	private float textSpeed = 20.0f;
	private bool speaking = false;
	private bool choosing = false;
	private int phase = 1;
	private int nextPart = 0;
	
	private int part;
	
	private bool selfTalking = false;
	private string selfTalk;
	private int conversationN;
	
	private string character;
	
	private int penalty;
	
	void Start () {
	
	}
	
	void Update () {
		if(speaking){
			textTimer+=Time.deltaTime;
			if(textTimer>=textTime){ 
				
				textTimer = 0.0f;
				
				if(selfTalking){ 
					speechText[0].GetComponent<GUIText>().enabled = false;
					speaking = false; selfTalking = false; 
					// Tooltip 2 appears only after the first phone self-talk, and only when the
					// phone is not being answered.
					if(speechText[0].text == DialogueHelper.phoneSelfTalks[0] && !objectHelper.guy.answeringPhone){ 
						objectHelper.gameManager.Tooltip(2); 
					}
					}
				else if(phase == 1){ 
					speaking = false; phase = 2;
					speechText[0].GetComponent<GUIText>().enabled = false;
					speechText[1].GetComponent<GUIText>().enabled = false;
					choiceText[0].Set_Text("1. " + conversation[part][1][0]); 
					choiceText[0].GetComponent<GUIText>().enabled = true;
					if(conversation[part][1].Length>1){choiceText[1].Set_Text("2. " + conversation[part][1][1]); choiceText[1].GetComponent<GUIText>().enabled = true; }
					if(conversation[part][1].Length>2){choiceText[2].Set_Text("3. " + conversation[part][1][2]); choiceText[2].GetComponent<GUIText>().enabled = true; }
					choosing = true;
				}
			}
		}
		else if(choosing){
			bool clicked = false;
			for(int i=0;i<conversation[part][1].Length;i++){
				if(choiceText[i].Clicked()){ clicked = true; choosing = false; speaking = true; nextPart = conversationLinks[part][i];
					choiceText[0].GetComponent<GUIText>().enabled = false;
					choiceText[1].GetComponent<GUIText>().enabled = false;
					choiceText[2].GetComponent<GUIText>().enabled = false;
					speechText[1].GetComponent<GUIText>().enabled = false;
				}
			}
			// Resetting phase to 1 makes the next timeout show the new part's choices.
			if(clicked){ phase = 1; part = nextPart;
				if(nextPart==-1){ 
					// Ending the conversation subtracts its fixed penalty from mood and clears
					// busy, which Setup_Conversation had set.
					objectHelper.mood-=penalty;
					speaking = false; objectHelper.busy = false; objectHelper.guy.Set_Forward_Sprites();
					if(objectHelper.door.open){ objectHelper.door.Close(); objectHelper.character.active = false; }
					// Tooltip 3 follows only the end of conversation 0.
					if(conversationN==0){
						objectHelper.gameManager.Tooltip(3);
					}
				}
			else{
			speechText[0].text = conversation[part][0][0];
			speechText[0].GetComponent<GUIText>().enabled = true;
			// Shows the line for its length divided by 20 characters per second, with a floor of 1
			// s. For example, a 50-character line shows for 2.5 s, and a 10-character line for 1
			// s.
			textTime = conversation[part][0][0].Length / textSpeed;
			if(textTime<1.0f){ textTime = 1.0f;}
			speechText[1].GetComponent<GUIText>().enabled = true;
			}
			}
			
		}
	}
	
	
	public void Setup_Conversation(int c){
		
		objectHelper.busy = true;
		conversation = DialogueHelper.conversations[c];
		conversationLinks = DialogueHelper.conversationOrders[c];
		character = DialogueHelper.characters[c];
		speechText[1].text = character;
		speechText[1].GetComponent<GUIText>().enabled = true;
		speechText[0].text = conversation[0][0][0];
		speechText[0].GetComponent<GUIText>().enabled = true;
		textTime = conversation[0][0][0].Length / textSpeed;
		if(textTime<1.0f){ textTime = 1.0f;}
		penalty = DialogueHelper.penalties[c];
		
		speaking = true;
		phase = 1;
		part = 0;
		conversationN = c;
		
	}
	
	public void Setup_Self_Talk(string text){
		// Update checks selfTalking first, so the phase and part of a conversation are left
		// unchanged.
		selfTalking = true;
		speechText[0].text = text;
		speechText[0].GetComponent<GUIText>().enabled = true;
		textTime = text.Length / textSpeed;
	if(textTime<1.0f){ textTime = 1.0f;}
		speaking = true;
		
	}
	

}
