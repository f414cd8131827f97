// Stand-in for the social sign-in plug-in. Its "server" is a local account file (the path is a
// setting, AccountFile): login succeeds only when the file exists. The file holds the own id,
// name and score, the friends with their scores, and the people to invite, as JSON:
//   {"id":"1","name":"Me","score":0,"friends":[{"id":"2","name":"Ann","score":500}],
//    "invite":[{"id":"3","name":"Bob"}]}
// Posted scores are written back to it; photos are blank placeholders. Like the plug-in, it
// answers each request on a later frame, through a component on an object of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

public delegate void FacebookEvent(string message);
public delegate void FacebookDone();

public class FacebookManager : MonoBehaviour
{
    public static string AccountFile;
    static FacebookManager instance;
    readonly Queue<Action> replies = new Queue<Action>();

    public event FacebookEvent loginSuccessfulEvent, loginFailedEvent, infoSuccessfulEvent, infoFailedEvent;
    public event FacebookEvent friendsFetchSuccessfulEvent, friendsFetchFailedEvent, scoresFetchSuccessfulEvent, scoresFetchFailedEvent;
    public event FacebookEvent inviteFailedEvent, getFriendsToInviteSuccessfulEvent;
    public event FacebookDone inviteSuccessfulEvent, postSuccessfulEvent, postFailedEvent;

    public static FacebookManager GetInstance()
    {
        if (!instance) instance = (FacebookManager)new GameObject("FacebookManager").AddComponent(typeof(FacebookManager));
        return instance;
    }

    public virtual void Update()
    {
        if (replies.Count > 0) replies.Dequeue()();
    }

    static void Reply(Action a) => GetInstance().replies.Enqueue(a);

    static JsonNode Account() => AccountFile != null && File.Exists(AccountFile) ? JsonNode.Parse(File.ReadAllText(AccountFile)) : null;

    static string Id(JsonNode n) => n["id"]?.ToString() ?? string.Empty;
    static long Score(JsonNode n) => n["score"] == null ? 0 : long.Parse(n["score"].ToString());
    static JsonArray List(JsonNode account, string key) => account[key] as JsonArray ?? new JsonArray();
    static JsonObject User(JsonNode n) => new JsonObject { ["id"] = Id(n), ["name"] = n["name"]?.ToString() ?? string.Empty };

    public static void Login()
    {
        Engine.Log("facebook", "login");
        var account = Account();
        if (account == null) Reply(() => instance.loginFailedEvent?.Invoke("no account on this device"));
        else Reply(() => instance.loginSuccessfulEvent?.Invoke("logged in as " + account["name"]));
    }

    // The friends come with the own id, which answers next.
    public static void GetFriends()
    {
        Engine.Log("facebook", "get friends");
        var account = Account();
        if (account == null) { Reply(() => instance.friendsFetchFailedEvent?.Invoke("not logged in")); return; }
        var friends = new JsonArray(List(account, "friends").Select(f => (JsonNode)User(f)).ToArray());
        Reply(() => instance.friendsFetchSuccessfulEvent?.Invoke(friends.ToJsonString()));
        Reply(() => instance.infoSuccessfulEvent?.Invoke(Id(account)));
    }

    // The account keeps the best score posted.
    public static void PostScore(int score)
    {
        Engine.Log("facebook", "post score " + score);
        var account = Account();
        if (account == null) { Reply(() => instance.postFailedEvent?.Invoke()); return; }
        account["score"] = Math.Max(Score(account), score);
        File.WriteAllText(AccountFile, account.ToJsonString());
        Reply(() => instance.postSuccessfulEvent?.Invoke());
    }

    // The own and the friends' best scores, highest first, each with its place.
    public static void GetTopScoresFor(int count)
    {
        Engine.Log("facebook", "get top scores for " + count);
        var account = Account();
        if (account == null) { Reply(() => instance.scoresFetchFailedEvent?.Invoke("not logged in")); return; }
        var people = new[] { account }.Concat(List(account, "friends")).OrderByDescending(Score).Take(count).ToList();
        var scores = new JsonArray(people.Select((p, i) => (JsonNode)new JsonObject
        {
            ["user"] = User(p), ["score"] = Score(p), ["place"] = (i + 1) + ".",
        }).ToArray());
        Reply(() => instance.scoresFetchSuccessfulEvent?.Invoke(scores.ToJsonString()));
    }

    public static void GetFriendsToInvite(int count)
    {
        Engine.Log("facebook", "get friends to invite");
        var account = Account();
        var invites = new JsonArray((account == null ? new JsonArray() : List(account, "invite")).Take(count)
            .Select(p => (JsonNode)new JsonObject { ["user"] = User(p) }).ToArray());
        Reply(() => instance.getFriendsToInviteSuccessfulEvent?.Invoke(invites.ToJsonString()));
    }

    // Only someone on the account's invite list can be invited.
    public static void InviteFriendWithId(string id)
    {
        Engine.Log("facebook", "invite " + id);
        var account = Account();
        if (account == null) Reply(() => instance.inviteFailedEvent?.Invoke("not logged in"));
        else if (!List(account, "invite").Any(p => Id(p) == id)) Reply(() => instance.inviteFailedEvent?.Invoke("no one to invite with id " + id));
        else Reply(() => instance.inviteSuccessfulEvent?.Invoke());
    }

    public static void ShareMyScore(int score) => Engine.Log("facebook", "share score " + score);
    public static void RemindFriendWithId(string id) => Engine.Log("facebook", "remind " + id);
    public static void BragMyScoreToFriendId(int score, string id) => Engine.Log("facebook", "brag score " + score + " to " + id);

    public virtual IEnumerator GetFriendPhoto(string id, GameObject photo)
    {
        yield return null;
        if (photo) photo.renderer.material.mainTexture = new Texture2D { name = "photo " + id };
    }

    public virtual void EditorGetFriendPhoto(string id, GameObject photo) => StartCoroutine(GetFriendPhoto(id, photo));
}
