using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using Mono.Data.Sqlite;
using Xunit;
using BusMapProject;
using BusMapProject.BUS.BusinessLogic;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BusMapProject.Tests
{
    // Each test gets a fresh database made from BUS_demo.sql, reached through config.ConnectionString
    // (|DataDirectory|), and the business logic's static lists reloaded from it.
    public abstract class DemoDatabase
    {
        protected DemoDatabase()
        {
            Create();
            Reload();
        }

        // Mono runs a class's static initializers when it compiles a method that uses the class, so the
        // database is made in a method that doesn't touch the business logic.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "busmap-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            using (SqliteConnection con = new SqliteConnection(config.ConnectionString))
            {
                con.Open();
                using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BUS_demo.sql")), con))
                    cmd.ExecuteNonQuery();
            }
        }

        // The virtual routes that the map update screen finds on load, as "begin>end".
        protected static string[] FindVirtualRoutes()
        {
            string msg = "";
            UpdateMapBL.arrVirtualRoute_BSBegin.Clear();
            UpdateMapBL.arrVirtualRoute_BSEnd.Clear();
            UpdateMapBL.iCount = 0;
            FindBusPathBL.LoadAllBusStopBL(ref msg);
            foreach (DataRow row in FindBusPathBL.loadBusStopListBL().Rows)
                UpdateMapBL.UpdateVirtualRouteBL(ref msg, row);
            return UpdateMapBL.arrVirtualRoute_BSBegin.Cast<string>().Zip(UpdateMapBL.arrVirtualRoute_BSEnd.Cast<string>(), (a, b) => a + ">" + b).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Reload()
        {
            ProcessingBUSSTOPClass.bslist = ProcessingBUSSTOPClass.LoadBStopList();
            ProcessingROUTEClass.busroutelist = ProcessingROUTEClass.LoadRouteList();
            ProcessingROUTEClass.linelist = ProcessingROUTEClass.loadLineall();
        }
    }
}
