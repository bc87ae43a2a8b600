/*
 * Gives each test its own SQLite file in the temp folder: xUnit creates one instance per test,
 * whose constructor opens a new file as the default data source and whose Dispose deletes it. The
 * services are fetched through ServiceFactory, as the program does. Parallel tests are switched
 * off because the default data source is a single name for the whole process.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using VALRELIO.Org.CommonlyUsedUser.Services;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALRELIO.Org.CommonlyUsedUser.Tests
{
    /// <summary>
    /// Each test runs on a fresh database file and reaches the services as the program does.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), "cuu-" + Guid.NewGuid() + ".db");

        protected DatabaseTest()
        {
            DataSources.Open(fileName);
        }

        protected static ICommonlyUsedUserGroupService Groups
        {
            get { return ServiceFactory.GetService<ICommonlyUsedUserGroupService>(); }
        }

        protected static ICommonlyUsedUserService Members
        {
            get { return ServiceFactory.GetService<ICommonlyUsedUserService>(); }
        }

        protected static string GroupChange(long userId, string appId)
        {
            return ServiceFactory.GetService<ICommonlyUsedUserGroupChangeService>().GetGroupChg(userId, appId);
        }

        protected static string MemberChange(long userId, string appId)
        {
            return ServiceFactory.GetService<ICommonlyUsedUserChangeService>().GetGroupUsrChg(userId, appId);
        }

        public void Dispose()
        {
            // Pooled connections can keep the file open, so they are cleared first or the delete
            // may fail.
            SqliteConnection.ClearAllPools();
            File.Delete(fileName);
        }
    }
}
