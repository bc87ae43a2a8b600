/*
 * Checks the rules behind the service calls over several calls each: the group and member change
 * counters, the checks that make a call throw and store nothing, the cascade from a group to its
 * members, the user and app filters of the listings, and the order of lists.
 */
using System;
using System.Linq;
using Xunit;

namespace VALRELIO.Org.CommonlyUsedUser.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: counters, checks, cascades, filters and orders.
    /// </summary>
    public class RuleTests : DatabaseTest
    {
        [Fact]
        public void GroupCounterStartsAtZeroAndCountsEachGroupChange()
        {
            // Before any change there is no counter, and the call gives an empty string, not XML
            // with 0.
            Assert.Equal("", GroupChange(42, "mail"));

            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            // Trace: the add starts the counter at 0, the rename makes it 1 and the delete 2; app
            // chat stays empty, so the counters are kept per user and app.
            Assert.Contains("chg=\"0\"", GroupChange(42, "mail"));
            Groups.ModGroup(groupId, "Family", 0, 1);
            Assert.Contains("chg=\"1\"", GroupChange(42, "mail"));
            Groups.DelGroup(groupId);
            Assert.Contains("chg=\"2\"", GroupChange(42, "mail"));

            Assert.Equal("", GroupChange(42, "chat"));
            Assert.Equal("", MemberChange(42, "chat"));
        }

        [Fact]
        public void MemberCounterStartsAtZeroAndCountsEachMemberChange()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            // Adding a group does not start the member counter; the first member does.
            Assert.Equal("", MemberChange(42, "mail"));

            Members.AddGroupUser(groupId, 3, 1);
            Assert.Contains("chg=\"0\"", MemberChange(42, "mail"));
            Members.DelGroupUser(groupId, 3, 1);
            Assert.Contains("chg=\"1\"", MemberChange(42, "mail"));
            Groups.DelGroup(groupId);
            // Deleting the group raises the member counter as well, from 1 to 2, though its only
            // member was already removed.
            Assert.Contains("chg=\"2\"", MemberChange(42, "mail"));
        }

        [Fact]
        public void AddGroupUserKeepsOneRowForARepeatAndNeedsAStoredGroup()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            Members.AddGroupUser(groupId, 3, 1);
            // A repeat leaves a single row, and its id is the one the second call returned.
            int id = Members.AddGroupUser(groupId, 3, 1);

            Assert.Equal(id, Assert.Single(Members.GetGroupUsersByGroupId(groupId)).ID);
            Assert.Throws<Exception>(() => Members.AddGroupUser(groupId + 1, 3, 1));
        }

        [Fact]
        public void GroupChangesRejectAnEmptyTextOrAnUnknownId()
        {
            // An empty AppId or GroupName throws before anything is stored: no group and no
            // counter afterwards.
            Assert.Throws<Exception>(() => Groups.AddGroup(42, "", "Friends", 0, 1));
            Assert.Throws<Exception>(() => Groups.AddGroup(42, "mail", "", 0, 1));
            Assert.Empty(Groups.GetGroupsByUserId(42));
            Assert.Equal("", GroupChange(42, "mail"));

            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            // An empty name or an unknown id throws and leaves the stored name as it was.
            Assert.Throws<Exception>(() => Groups.ModGroup(groupId, "", 0, 1));
            Assert.Throws<Exception>(() => Groups.ModGroup(groupId + 1, "Family", 0, 1));
            Assert.Throws<Exception>(() => Groups.DelGroup(groupId + 1));
            Assert.Equal("Friends", Groups.GetEntity(groupId).GroupName);
        }

        [Fact]
        public void DelGroupRemovesItsMembersOnly()
        {
            int friends = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            int team = Groups.AddGroup(42, "mail", "Team", 0, 1);
            Members.AddGroupUser(friends, 3, 1);
            Members.AddGroupUser(friends, 5, 2);
            Members.AddGroupUser(team, 3, 1);

            Groups.DelGroup(friends);

            // Only the deleted group's members go; user 3 stays in Team though it was also in
            // Friends.
            Assert.Empty(Members.GetGroupUsersByGroupId(friends));
            Assert.Single(Members.GetGroupUsersByGroupId(team));
        }

        [Fact]
        public void GetGroupInfoListsThatUsersGroupsInThatAppEscaped()
        {
            // The name holds & and a quote, which the expected XML escapes as &amp; and &quot;.
            int first = Groups.AddGroup(42, "mail", "A&\"B", 0, 1);
            Groups.AddGroup(42, "chat", "Chat", 0, 1);
            Groups.AddGroup(7, "mail", "Other", 0, 1);
            // ParentId and NodeType come through as given; Order is 2 because only user 42's mail
            // groups count, not the chat group or user 7's.
            int last = Groups.AddGroup(42, "mail", "Team", first, 2);

            Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?><GINFO  AppID=\"mail\">"
                + "<GROUP ID=\"" + first + "\" ParentID=\"0\" NodeType=\"1\"  Name=\"A&amp;&quot;B\" Order =\"1\" ></GROUP>"
                + "<GROUP ID=\"" + last + "\" ParentID=\"" + first + "\" NodeType=\"2\"  Name=\"Team\" Order =\"2\" ></GROUP></GINFO>",
                Groups.GetGroupInfo(42, "mail"));
            // A user with no groups gets an empty string, not an empty GINFO.
            Assert.Equal("", Groups.GetGroupInfo(8, "mail"));
        }

        [Fact]
        public void MembersAreJoinedPerPlatformForThatUsersGroupsInThatApp()
        {
            int friends = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            int empty = Groups.AddGroup(42, "mail", "Empty", 0, 1);
            int chat = Groups.AddGroup(42, "chat", "Chat", 0, 1);
            int other = Groups.AddGroup(7, "mail", "Other", 0, 1);
            Members.AddGroupUser(friends, 3, 1);
            Members.AddGroupUser(friends, 7, 2);
            Members.AddGroupUser(friends, 5, 1);
            Members.AddGroupUser(chat, 9, 1);
            Members.AddGroupUser(other, 9, 1);

            // Contains leaves the order of the Usr elements open, but within platform 1 the
            // members stay in the order 3,5.
            string group = Members.GetGroupUser(friends);
            Assert.Contains("<GINFO><GROUP ID=\"" + friends + "\"><Usr  PlatForm=\"", group);
            Assert.Contains("<Usr  PlatForm=\"1\">3,5</Usr>", group);
            Assert.Contains("<Usr  PlatForm=\"2\">7</Usr>", group);
            // A group without members gives an empty string.
            Assert.Equal("", Members.GetGroupUser(empty));

            // Splitting at each GROUP start and reading up to the first quote gives the listed
            // ids: only Friends, since Empty has no members, Chat is in another app and Other
            // belongs to user 7.
            string[] listed = Members.GetAllContact(42, "mail").Split("<GROUP ID=\"").Skip(1).ToArray();
            Assert.Equal(new[] { friends.ToString() }, listed.Select(element => element.Substring(0, element.IndexOf('"'))));
            Assert.Equal("", Members.GetAllContact(8, "mail"));
        }

        [Fact]
        public void ListsFollowTheirOrder()
        {
            int mail = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            int chat = Groups.AddGroup(42, "chat", "Team", 0, 1);
            // Friends now has DispOrder 5 and Team 1, so the expected list puts Team first though
            // it was added later.
            Groups.ModGroup(mail, "Friends", 0, 5);
            Members.AddGroupUser(mail, 9, 1);
            Members.AddGroupUser(mail, 3, 1);

            Assert.Equal(new long[] { chat, mail }, Groups.GetGroupsByUserId(42).Select(group => group.GroupId));
            // Members come back in the order added, 9 before 3, not sorted by user id.
            Assert.Equal(new long[] { 9, 3 }, Members.GetGroupUsersByGroupId(mail).Select(member => member.UserId));
        }
    }
}
