/*
 * Registers scene 7 and builds the friends leaderboard. It sets up a main and a GUI camera and a
 * Friends component, then wires to it the background material, a placeholder photo texture, two
 * scroll markers and eighteen row cells. Every row hangs under one "Items" transform, so moving
 * that transform moves every row with it. Friend rows get a photo, a name and a score, while
 * invite rows get only a photo. The welcome message starts visible, while the loading and failure
 * messages start hidden, and the status text and Back button sit at the edges.
 */
using UnityEngine;

// Scene 7 (friends leaderboard): a scrolling list of friend rows and invite rows, the messages,
// the status text and "Back".
public static partial class Scenes
{
    /// <summary>
    /// These counts size both cell arrays and the build loop. The first FriendRows indices are
    /// friends and the rest are invites.
    /// </summary>
    public const int FriendRows = 10, InviteRows = 8;

    static partial void RegisterFriends() => Engine.RegisterScene(7, FriendsScene);

    static void FriendsScene()
    {
        Cam("Main Camera", 0, 0, 2.5f, main: true);
        var gui = Cam("GUI Camera", Gui, 0, 2.5f, depth: 1, z: -5);
        var friends = Add<Friends>(Obj("Friends"));
        friends.guiCamera = gui;
        friends.bgPattern = Art(Obj("Background", null, Gui, 0, 1, 8, 5)).sharedMaterial;
        friends.noPhotoTexture = new Texture2D { name = "noPhoto" };

        // The list rests while its first row is at or above the top marker and its last row at or
        // below the bottom one.
        friends.highestPoint = Obj("HighestPoint", null, Gui, 1.5f).transform;
        friends.lowestPoint = Obj("LowestPoint", null, Gui, -2f).transform;
        // Friends moves currentItems to scroll the whole list.
        var items = Obj("Items", null, Gui, 0);
        friends.currentItems = items.transform;
        friends.allFriends = new FriendCell[FriendRows];
        friends.allInvites = new FriendCell[InviteRows];
        for (int i = 0; i < FriendRows + InviteRows; i++)
        {
            bool invite = i >= FriendRows;
            // Rows sit 0.6 apart, and invites drop a further 0.3. Row 0 is at 1.5, row 9 at -3.9,
            // row 10 (the first invite) at -4.8 and row 17 at -9.0.
            float y = 1.5f - i * 0.6f - (invite ? 0.3f : 0);
            var row = Button("Empty", items.transform, Gui, y, 6, 0.5f);
            var cell = Add<FriendCell>(row);
            cell.photo = Obj("Photo", row.transform, Gui - 2.6f, y, -0.1f, 0.4f, 0.4f, 0.1f);
            Art(cell.photo);
            if (invite) friends.allInvites[i - FriendRows] = cell;
            else
            {
                cell.nameText = Text("Name", row.transform, Gui - 1.8f, y, "", -0.1f);
                cell.scoreText = Text("Score", row.transform, Gui + 1.8f, y, "", -0.1f);
                friends.allFriends[i] = cell;
            }
        }
        // The top friend row and the bottom invite row, which are tested against the markers.
        friends.firstItem = friends.allFriends[0].transform;
        friends.lastItem = friends.allInvites[InviteRows - 1].transform;

        friends.messageWelcome = Obj("MessageWelcome", null, Gui, 2.2f, -1);
        Text("WelcomeText", friends.messageWelcome.transform, Gui, 2.2f, "connecting to your friends...", -1);
        friends.messageLoading = Message("MessageLoading", "loading your friends...");
        friends.messageFailed = Message("MessageFailed", "could not reach your friends. try again later.");
        friends.status = Text("Status", null, Gui, -2.35f, "", -1);
        Button("Back", null, Gui - 3.2f, 2.2f, 0.9f, 0.4f, -1);
    }

    static GameObject Message(string name, string text)
    {
        var message = Obj(name, null, Gui, 2.2f, -1);
        Text(name + "Text", message.transform, Gui, 2.2f, text, -1);
        // Both messages start hidden, leaving the welcome message as the one shown first.
        message.SetActiveRecursively(false);
        return message;
    }
}
