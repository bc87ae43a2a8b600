/*
 * Checks each service call once in its plain case, reading back the stored entity fields or
 * comparing the exact XML text returned. Ids come from AddGroup and AddGroupUser, so the expected
 * values are built around them.
 */
using System;
using System.Linq;
using Xunit;

namespace VALRELIO.Org.CommonlyUsedUser.Tests
{
    /// <summary>
    /// One test a job of the services, from its start.
    /// </summary>
    public class JobTests : DatabaseTest
    {
        /// <summary>
        /// Every XML answer starts with this declaration, compared as exact text.
        /// </summary>
        private const string Xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        [Fact]
        public void AddGroupStoresTheGroupAfterThatUsersGroupsInThatApp()
        {
            // The groups of another user or another app come first; the new group still gets
            // DispOrder 2, since only one group of user 42 in mail comes before it.
            Groups.AddGroup(7, "mail", "Team", 0, 1);
            Groups.AddGroup(42, "chat", "Team", 0, 1);
            Groups.AddGroup(42, "mail", "Team", 0, 1);
            int groupId = Groups.AddGroup(42, "mail", "Friends", 3, 1);

            var group = Groups.GetEntity(groupId);
            // Entity numbers read back as long, so the expected values are long literals; a boxed
            // int 3 would not equal 3L.
            Assert.Equal(new object[] { 42L, "mail", "Friends", 3L, 1L, 2L },
                new object[] { group.UserId, group.AppId, group.GroupName, group.ParentId, group.NodeType, group.DispOrder });
        }

        [Fact]
        public void ModGroupChangesNameParentAndOrder()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);

            // ModGroup returns the count of rows changed; AppId is checked to show that the fields
            // it doesn't take stay as they were.
            Assert.Equal(1, Groups.ModGroup(groupId, "Family", 5, 9));
            var group = Groups.GetEntity(groupId);
            Assert.Equal(new object[] { "Family", 5L, 9L, "mail" }, new object[] { group.GroupName, group.ParentId, group.DispOrder, group.AppId });
        }

        [Fact]
        public void DelGroupDeletesTheGroup()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);

            Assert.Equal(1, Groups.DelGroup(groupId));
            // A missing key gives null, not an exception.
            Assert.Null(Groups.GetEntity(groupId));
        }

        [Fact]
        public void GetGroupInfoListsTheGroups()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);

            // The text is compared exactly, so the double spaces before AppID and Name and the
            // space before the = of Order must stay.
            Assert.Equal(Xml + "<GINFO  AppID=\"mail\"><GROUP ID=\"" + groupId + "\" ParentID=\"0\" NodeType=\"1\"  Name=\"Friends\" Order =\"1\" ></GROUP></GINFO>",
                Groups.GetGroupInfo(42, "mail"));
        }

        [Fact]
        public void GetGroupSortNoGivesTheDispOrder()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            Groups.ModGroup(groupId, "Friends", 0, 4);

            Assert.Equal(4, Groups.GetGroupSortNo(groupId));
            // Assert.Throws needs exactly Exception, not a subclass, so an unknown id must throw a
            // plain Exception.
            Assert.Throws<Exception>(() => Groups.GetGroupSortNo(groupId + 1));
        }

        [Fact]
        public void GetGroupsByUserIdGivesTheEntities()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);

            // Assert.Single checks that there is one entity and returns it.
            var group = Assert.Single(Groups.GetGroupsByUserId(42));
            Assert.Equal(new object[] { (long)groupId, "Friends" }, new object[] { group.GroupId, group.GroupName });
        }

        [Fact]
        public void AddGroupUserStoresTheMember()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);

            int id = Members.AddGroupUser(groupId, 3, 1);

            var member = Members.GetEntity(id);
            // Both arrays infer long[], with groupId widened, so they are compared by value.
            Assert.Equal(new[] { groupId, 3L, 1L }, new[] { member.GroupId, member.UserId, member.PlatForm });
        }

        [Fact]
        public void DelGroupUserRemovesTheMember()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            int id = Members.AddGroupUser(groupId, 3, 1);

            Assert.Equal(1, Members.DelGroupUser(groupId, 3, 1));
            Assert.Null(Members.GetEntity(id));
            // A group id with no stored group throws rather than returning 0.
            Assert.Throws<Exception>(() => Members.DelGroupUser(groupId + 1, 3, 1));
        }

        [Fact]
        public void GetGroupUserListsTheMembers()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            Members.AddGroupUser(groupId, 3, 1);
            Members.AddGroupUser(groupId, 5, 1);

            // The members of one platform are joined by commas within one Usr element, 3 before 5
            // as added.
            Assert.Equal(Xml + "<GINFO><GROUP ID=\"" + groupId + "\"><Usr  PlatForm=\"1\">3,5</Usr></GROUP></GINFO>", Members.GetGroupUser(groupId));
        }

        [Fact]
        public void GetAllContactListsTheMembersOfEveryGroup()
        {
            int friends = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            int team = Groups.AddGroup(42, "mail", "Team", 0, 1);
            Members.AddGroupUser(friends, 3, 1);
            Members.AddGroupUser(team, 5, 2);

            // Each group gets its own GROUP element with its own platform, Friends before Team in
            // the expected text.
            Assert.Equal(Xml + "<GINFO><GROUP ID=\"" + friends + "\"><Usr  PlatForm=\"1\">3</Usr></GROUP><GROUP ID=\"" + team + "\"><Usr  PlatForm=\"2\">5</Usr></GROUP></GINFO>",
                Members.GetAllContact(42, "mail"));
        }

        [Fact]
        public void GetGroupUsersByGroupIdGivesTheEntities()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            int id = Members.AddGroupUser(groupId, 3, 1);

            var member = Assert.Single(Members.GetGroupUsersByGroupId(groupId));
            // ID is the member row id that AddGroupUser returned.
            Assert.Equal(new[] { (long)id, 3L }, new[] { member.ID, member.UserId });
        }

        [Fact]
        public void GetGroupUsrChgGivesTheMemberCounter()
        {
            int groupId = Groups.AddGroup(42, "mail", "Friends", 0, 1);
            Members.AddGroupUser(groupId, 3, 1);

            // The first member starts the member counter at 0, not 1.
            Assert.Equal(Xml + "<GINFO><GROUP UserID=\"42\" AppID=\"mail\" chg=\"0\"/></GINFO>", MemberChange(42, "mail"));
        }

        [Fact]
        public void GetGroupChgGivesTheGroupCounter()
        {
            Groups.AddGroup(42, "mail", "Friends", 0, 1);

            // The group counter likewise reads 0 after the first group.
            Assert.Equal(Xml + "<GINFO><GROUP UserID=\"42\" AppID=\"mail\" chg=\"0\"/></GINFO>", GroupChange(42, "mail"));
        }
    }
}
