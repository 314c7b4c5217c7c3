/*
 * Holds the game's fixed text and branching data as static fields. characters, conversations and
 * conversationOrders are parallel arrays indexed by conversation number, so entry N of each
 * describes the same exchange. conversations holds what the other side says at each node and the
 * player's reply options. conversationOrders says which node each reply leads to. The remaining
 * arrays hold self-talk lines for phone, door, painting, socket and light events, plus counters
 * and penalty values. Every field is static and initialised inline, so the data is shared by all
 * scripts and kept across scene loads.
 */
using UnityEngine;

/// <summary>
/// As a static class it cannot be instantiated, and every member is reached as DialogueHelper.name,
/// as Character does with characters. The arrays are public and mutable, so a change made by one
/// script is seen by all the others. Character.Set_Character matches characters entries as exact
/// strings. "Interdimentional Being" must therefore keep that spelling in both places, even though
/// the comment list above spells it differently.
/// </summary>
public static class DialogueHelper
{
    //Caller
    //Salesman
    //Caller
    //Delivery Man
    //Caller
    //Acolyte
    //Caller
    //Hoodlum
    //Dung Salesman
    //Witch
    //Interdimensional Being
    public static string[] characters = new string[ ] { "Caller", "Salesman", "Caller", "Delivery Man", "Caller", "Acolyte", "Caller", "Hoodlum", "Dung Salesman", "Witch", "Interdimentional Being" };
    /// <summary>
    /// Sixteen values that never decrease: 5, then 10 twice, 15 twice, and 20 for the last eleven.
    /// Reading past index 15 throws IndexOutOfRangeException.
    /// </summary>
    public static int[] penalties = new int[] { 5, 10, 10, 15, 15, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20 };
    /// <summary>
    /// Four lines, the same as the number of "Caller" entries in characters, which sit at indices
    /// 0, 2, 4 and 6.
    /// </summary>
    public static string[] phoneSelfTalks = new string[] { "Who could that be?", "Who's that now?", "Again?", "This had better be the last call." };
    /// <summary>
    /// Seven lines, the same as the number of non-"Caller" entries in characters: Salesman,
    /// Delivery Man, Acolyte, Hoodlum, Dung Salesman, Witch and Interdimentional Being.
    /// </summary>
    public static string[] doorSelfTalks = new string[] { "I wonder who that is...", "Who's that?", "Really?", "How??", "This is getting ridiculous", "...", "Who could that possibly be?" };
    /// <summary>
    /// Four lines for the painting event; paintingN below shares its name and starts at 0.
    /// </summary>
    public static string[] paintingSelfTalks = new string[] { "Wow, I must have put that picture up ineptly. Better put it back", "Ok, I'm sure I put it up ok last time", "Maybe I am incompetent.", "Grrrrr" };
    /// <summary>
    /// Four lines for the socket event, sharing its name with socketN.
    /// </summary>
    public static string[] socketSelfTalks = new string[] { "Stupid wiring, my computer has gone off. Better fix it down by the socket.", "I really thought I'd fixed that wiring", "Not the wiring again...", "..." };
    /// <summary>
    /// Five lines for the light event, sharing its name with lightN, which leaves it one entry
    /// longer than the painting and socket arrays.
    /// </summary>
    public static string[] lightSelfTalks = new string[] { "Stupid cheap light bulbs. Better change it for a new one.", "That last bulb was better quality. Annoying", "Must be power surges or something.", "...", "..." };
    /// <summary>
    /// These counters start at 0 and, being static, are not reset by loading another scene. If used
    /// as an index, a value at or above the matching array's length would be out of range.
    /// </summary>
    public static int lightN = 0;
    public static int paintingN = 0;
    public static int socketN = 0;
    /// <summary>
    /// Branching table: conversationOrders[N][k][r] is the node reached when the player picks reply
    /// r at node k of conversation N. -1 sits wherever a reply has no following node, as with each
    /// "Bye." and "[Hang up]". Each reply needs an entry at the same position, and every
    /// non-negative target must be a node index of conversations[N]. Example, conversation 1: reply
    /// 1 at node 0 gives [1][0][1] = 2, reply 1 there gives [1][2][1] = 4, and node 4's replies are
    /// both -1. Two replies may share a target, as in row 5.
    /// </summary>
    public static int[][][] conversationOrders = new int[][][]
    {
        new int[][] { new int[]{ 1, 2}, new int[] {-1}, new int[]{-1} },
        new int[][] { new int[]{ 1, 2}, new int[] {-1}, new int[]{3, 4}, new int[]{ -1, -1}, new int[]{ - 1, -1} },
        new int[][] { new int[]{ 1, 2, 5}, new int[]{-1, -1, 5}, new int[]{3, -1, 4}, new int[]{-1, -1}, new int[]{-1, -1}, new int[]{3, -1, 4} },
        new int[][] { new int[]{-1}},
        new int[][] { new int[]{ 1, 2}, new int[]{ -1}, new int[]{ -1, -1} },
        new int[][] { new int[]{ 1, 1}, new int[]{ 2, 2}, new int[]{-1, -1} },
        new int[][] { new int[]{ 1, 3, 7}, new int[]{2, -1}, new int[]{-1}, new int[]{ 4, 5}, new int[]{-1}, new int[]{-1}, new int[]{-1}, new int[]{ 8, 9}, new int[]{ -1 }, new int[]{ -1 } },
        new int[][] { new int[]{ 1, 4 }, new int[]{ 2, 3 }, new int[]{ -1 }, new int[]{ -1 }, new int[]{ 3, 2} },
        new int[][] { new int[]{ 1, 3 }, new int[]{ 2 }, new int[]{ -1 }, new int[]{ -1, 2} },
        new int[][] { new int[]{ 1, 1 }, new int[]{ 2, 3 }, new int[]{ -1 }, new int[]{ -1, -1 } },
        new int[][] { new int[]{ 1, 6 }, new int[]{ 2, 5 }, new int[]{ 3, 4} , new int[]{ -1 }, new int[]{ -1 }, new int[]{ -1, 6 }, new int[]{ 7, 5 }, new int[]{ 3, 4} , new int[]{ 9, 5}, new int[]{ -1 } }
    };
    /// <summary>
    /// conversations[N][k] is a pair. Element 0 is a one-entry array holding what the other side
    /// says at node k, and element 1 lists the player's replies in the order
    /// conversationOrders[N][k] indexes them. Node 0 is never a target in conversationOrders, so
    /// each exchange begins there. The trailing comments count from 1, so "Conversation 2" is index
    /// 1, the Salesman in characters. Example, index 2: at node 1, reply 2 leads to node 5, which
    /// repeats node 2's offer, but its first reply continues to node 3 instead of ending. Some
    /// lines embed a \n newline.
    /// </summary>
    public static string[][][][] conversations = new string[][][][]
    { 
        new string[][][] 
        {
            new string[][]
            {
                new string[]{ "Hello, can I speak to Maureen please?" },
                new string[]{ "I'm sorry, I think you have the wrong number.", "Maureen speaking. How can I help you?" }
            },
            new string[][]
            {
                new string[]{ "I'm sorry to bother you. Goodbye."},
                new string[]{ "Bye." }
            },
            new string[][]
            {
                new string[]{ "You're not Maureen. Good day!" },
                new string[]{ "Bye." }
            }
        }, //Conversation 1
        new string[][][] 
        {
            new string[][]
            {
                new string[]{ "Good morning sir. Can I interest you in some genuine python lubricant?" },
                new string[]{ "I'm sorry, I'm not interested.", "What is python lubricant?" }
            },
            new string[][]
            {
                new string[]{ "I'm sorry to bother you. Goodbye."},
                new string[]{ "Bye." }
            },
            new string[][]
            {
                new string[]{ "It is the greatest invention of our time. A simple-to-use liquid designed to perminantly remedy any\n perpertual irritating groan issuing from any portal in your abode!" },
                new string[]{ "I don't understand wat you are saying. But it sounds great!", "It stops my doors from creaking?" }
            },
            new string[][]
            {
                new string[]{ "How many bottles can I do you for then?" },
                new string[]{ "None thanks. Bye.", "As many as £50 will buy! Thanks. Bye." }
            },
            new string[][]
            {
                new string[]{ "Well... yes."},
                new string[]{ "I'm not interested. Bye.", "Sure, I'm game. I'll take one. Bye."}
            }
        }, //Conversation 2
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Good morning, Sir. I'm calling on behalf of your electricity provider. Do you have a few minutes to spare?" },
                new string[]{ "I'm sorry, I'm very busy I don't have time", "Maureen speaking, how can I help you?", "Yes, I have time now" }
            },
            new string[][]
            {
                new string[]{ "Is there another time I can call back when you're less busy?"},
                new string[]{ "Yes, this afternoon. Bye.", "No. Don't call me again. Bye.", "Actually, I can talk now."}
            },
            new string[][]
            {
                new string[]{ "Great. It seems that you are overpaying for your electricity, Maureen,\n and I'd like to offer you a reduced deal. Would you be interested in that?" },
                new string[]{ "Yes please! Bye.", "No, I don't think I would be interested in that. Bye.", "How much would I save?" }
            },
            new string[][]
            {
                new string[]{ "Would you like me to send you the information?" },
                new string[]{ "Yes please. Thanks, I can't wait to save money on my electricity bill! Bye.", "Actually, I've decided that I am not interested. Thanks anyway. Bye." }
            },
            new string[][]
            {
                new string[]{ "Based on our calculations, you can save up to 20% on your monthly bill.\n Would you like me to send you the information?" },
                new string[]{ "Yes please. Thanks, I can't wait to save up to 20% on my electricity bill! Bye.", "Actually, I've decided that I am not interested. Thanks anyway. Bye." }
            },
            new string[][]
            {
                new string[]{ "Great. It seems that you are overpaying for your electricity, Maureen,\n and I'd like to offer you a reduced deal. Would you be interested in that?" },
                new string[]{ "Yes please", "No, I don't think I would be interested in that. Bye.", "How much would I save?" }
            }
        }, //Conversation 3
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Package Delivery. Sign here." },
                new string[]{ "Thanks. Bye." }
            } 
        }, //Conversation 4
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Hi, it's your boss here. I'm just checking in with you to see if you finished the job yet?" },
                new string[]{ "I was just about to do it. You interrupted me.", "I haven't had a chance yet. I'll get right on it." }
            },
            new string[][]
            {
                new string[]{ "Well you should have done it already. Try and sort out your attitude today as well." },
                new string[]{ "Bye." }
            },
            new string[][]
            {
                new string[]{ "See that you do, I need those reports done by midday!" },
                new string[]{ "Sure thing boss. Have a good day.", "Yeah yeah." }
            }
        }, //Conversation 5
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Sire, your existence is temporary and your soul belongs to The Great Ones. Are you aware?" },
                new string[]{ "I don't know what you;re talking about.", "I had my suspicions." }
            },
            new string[][]
            {
                new string[]{ "The end of times approaches. Soon, all life will cease. Nothing that ever was will ever be.\n Past and future will become nothing and the same and only the Greate Ones can save your soul from non-existence." },
                new string[]{ "You are crazy, it's not even midday.", "This sounds serious. How can I entrust my soul to the Great Ones?" }
            },
            new string[][]
            {
                new string[]{ "The mark of the Dead Gods is seared on your spirit. Take heed!\n The end is nigh, the beginning is upon us and the very fabric of time tears!" },
                new string[]{ "That's enough of that. Bye.", "I shall take heed. Thanks for the warning." }
            }
        }, //Conversation 6
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Good morning. How are you?" },
                new string[]{ "I'm great thanks, Who's calling?", "Who is this?", "Are you a robot?" }
            },
            new string[][]
            {
                new string[]{ "You are phone?" },
                new string[]{ "I don't understand.", "[Hang up]" }
            },
            new string[][]
            {
                new string[]{ "What do you not understand? You said you were old enough. Will you write me a poem?" },
                new string[]{ "[Hang up]"}
            },
            new string[][]
            {
                new string[]{ "I'm the doctor."},
                new string[]{ "What doctor? What is your name?", "Is there something wrong, doctor?" }
            },
            new string[][]
            {
                new string[]{ "I don't have a name. I didn't give you my name. Do you know Maureen?" },
                new string[]{ "[Hang up]"}
            },
            new string[][]
            {
                new string[]{ "No. Why do you ask?" },
                new string[]{ "Because you are a doctor calling me."}
            },
            new string[][]
            {
                new string[]{ "No, I am not a computer, you are."},
                new string[]{ "[Hang up]" }
            },
            new string[][]
            {
                new string[]{ "No, you are" },
                new string[]{ "What? I had no idea!", "How dare you! I am a human!" }
            },
            new string[][]
            {
                new string[]{ "Because you are programmed to do so. 01000100 01101111 00100000 01101110 01101111\n 01110100 00100000 01100111 01101111 00100000 01100010 01100001 01100011 01101011 00100000\n 01101001 01101110 00100000 01110100 01101001 01101101 01100101 00101110." },
                new string[]{ "[Hang up]" }
            },
            new string[][]
            {
                new string[]{ "Obviously you are not human." },
                new string[]{ "[Hang up]" }
            }
        }, //coversation 7
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Hey, where's my money bitch?" },
                new string[]{ "I don't know what you're talking about.", "I don't have your money." }
            },
            new string[][]
            {
                new string[]{ "Don't play dumn with me! You owe me man, I want my money!" },
                new string[]{ "I don't know you. You must have the wrong person.", "I can get you the money, I just need a little more time." }
            },
            new string[][]
            {
                new string[]{ "I've had enough of your BS, man. This ends now." },
                new string[]{ "Bye."}
            },
            new string[][]
            {
                new string[]{ "You have until tonight, then no more excuses." },
                new string[]{ "Bye."}
            },
            new string[][]
            {
                new string[]{ "Why not? You better get me my money!" },
                new string[]{ "I can get you the money, I just need a little more time.", "I don't want to give you any money." }
            }
        }, //Conversation 8
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Good evening sir. Can I interest you in some of the finest dung?" },
                new string[]{ "Yes you can.", "No. I'm not interested in any dung." }
            },
            new string[][]
            {
                new string[]{ "It is the best horse manure this side of the river Wibble. Only 6 coins a ton!" },
                new string[]{ "Great, thanks." }
            },
            new string[][]
            {
                new string[]{ "I'll send my cart round in the morning" },
                new string[]{ "Bye." }
            },
            new string[][]
            {
                new string[]{ "Are you sure, sir? It is the best horse manure this side of the river Wibble. Only 6 coins a ton!" },
                new string[]{ "No, I really don't need any. Bye.", "Ok then, you have me convinced." }
            }
        }, //Conversation 9
        new string[][][] 
        {
            new string[][]
            {
                new string[]{ "Ah, young man. Greetings to you." },
                new string[]{ "Good evening, how can I help you?", "What do you want, old crone?" }
            },
            new string[][]
            {
                new string[] { "Just a small favour sir. Can you spare a little food for a hungry old woman?" },
                new string[]{ "Of course. Here is a small loaf of bread for you.", "No. Yu should have considered being hungry before you got old." }
            },
            new string[][]
            {
                new string[] { "Thankyou sir, you are a saint." },
                new string[] { "No problem. Good night."}
            },
            new string[][]
            {
                new string[] { "You devil in a man's skin! I curse you to live a life of pain and misery, may all your tasks be forever unfulfilled!" },
                new string[] { "Oh geez.", "Whatever hag, be gone." }
            }
        }, //Conversation 10
        new string[][][]
        {
            new string[][]
            {
                new string[]{ "Behold, the time has come! I am C'gark Unzar Maureen Flgtaghamop!" },
                new string[]{ "Good evening, how can I help you?", "Ahhhhhhh!" }
            },
            new string[][]
            {
                new string[] { "Your soul has been picked as the vessel. The void awaits and your journey into nothingness is prepared." },
                new string[] { "I don't really want to go on a journey, I still have work to do.", "Finally, this has been a long time coming. I always knew there was something I needed to get done." }
            },
            new string[][]
            {
                new string[] { "Your petty work is nothing to the Great Ones. THere is no need to check emails in the vast nothingness." },
                new string[] { "That's a relief. Off we go then.", "I do not wish to go!" }
            },
            new string[][]
            {
                new string[] { "There is no choice." },
                new string[] { "Fine." }
            },
            new string[][]
            {
                new string[] { "Let us leave." },
                new string[] { "Fine." }
            },
            new string[][]
            {
                new string[] { "Be not afraid. Your soul has been picked as the vessel. The void awaits and your journey into nothingness is prepared." },
                new string[] { "I don't really want to go on a journey, I still have work to do.", "Ahhhhhhh!" }
            },
            new string[][]
            {
                new string[]{ "You show weakness. Maybe your soul is not the chosen vessel."},
                new string[]{ "I think that is true.", "It is! I was just shocked for a second." }
            },
            new string[][]
            {
                new string[]{ "Very well, I shall erase you from existence."},
                new string[]{ "Fine." }
            }
        } //Conversation 11
    };




    
}
