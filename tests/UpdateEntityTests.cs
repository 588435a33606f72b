/*
 * Tests that each static call on UpdateEntity forwards to whatever object sits in the shared
 * UpdateEntity.serverObject field. It checks that return values, ref messages and tables come back
 * from that object, and that defaults come back when the field is null. FakeServer answers from
 * its inputs, so each assertion can show that an answer passed through. The constructor installs a
 * fresh fake before each test and Dispose clears it afterwards. Because the field is static and
 * shared, the assembly attribute turns off parallel tests so two tests cannot swap the object
 * under each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Xunit;
using ZalroRia;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalroRia.Tests
{
    /// <summary>Plays the caller's server object: answers from what it is sent.</summary>
    public class FakeServer
    {
        /// <summary>
        /// Void calls leave no return value, so their order is recorded here as "name:argument"
        /// strings for the test to compare.
        /// </summary>
        public List<string> Calls = new List<string>();
        /// <summary>
        /// Starts as DBNull so the test sees GetCop turn a database null into an empty string; a
        /// test then sets a plain string to check pass-through.
        /// </summary>
        public object CopAnswer = DBNull.Value;

        public void setmess(string mess) { Calls.Add("setmess:" + mess); }
        public void updateProg() { Calls.Add("updateProg"); }
        /// <summary>
        /// Echoes its flag both as the result and in the message, so initLogin(true) must give true
        /// and "form=True".
        /// </summary>
        public bool initLogin(bool isForm, ref string msg) { msg = "form=" + isForm; return isForm; }
        public void GetSignedCrendential(string random, string password, ref string entId, ref string errMsg)
        {
            entId = "ENT-" + random;
            // Only the password "pw" clears the error message, which shows errors travel back
            // through the ref parameter.
            errMsg = password == "pw" ? "" : "bad password";
        }
        public bool mergerTr(string COP_TR_NO, string TR_NO, ref string msg)
        {
            msg = "saved " + COP_TR_NO + "/" + TR_NO;
            // An empty TR_NO gives false, so the same fake covers both the success and the failure
            // path.
            return TR_NO != "";
        }
        public bool GetEntryList(DataTable dtList, Hashtable hashCondition, ref string msg)
        {
            // Writes into the table it was handed, so the test can see that the caller's own
            // DataTable reaches the server.
            dtList.Rows.Add(hashCondition["no"]);
            msg = "1 row";
            return true;
        }
        public bool GetEntryListOneSp(DataTable dtList, Hashtable hashCondition, ref string msg)
        {
            msg = "no step " + hashCondition["no"];
            return false;
        }
        public DataTable GetTransApplyList(DataTable dtList, string type, object[] Param)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("v");
            // Encodes the type and the number of params, so GetTransApplyList(null, "IN", 1, 2)
            // must give "IN:2".
            dt.Rows.Add(type + ":" + Param.Length);
            return dt;
        }
        public object GetCop(ref string msg) { msg = "cop"; return CopAnswer; }
        public int GetSingleNemsChgtmscnt(string seqno, ref string msg) { msg = "count " + seqno; return seqno.Length; }
        public void CusListQuery(string listNo, string regCoCgacS, ref Hashtable hashreturn, ref string msg)
        {
            // Replaces the whole Hashtable through ref, so the caller's null variable comes back
            // filled.
            hashreturn = new Hashtable { { listNo, regCoCgacS } };
            msg = "found";
        }
        public DataTable gettest(string code, ref string msg)
        {
            DataTable dt = new DataTable(code);
            msg = "test " + code;
            return dt;
        }
    }

    public class UpdateEntityTests : IDisposable
    {
        private readonly FakeServer server = new FakeServer();

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty fake and
        /// no recorded calls.
        /// </summary>
        public UpdateEntityTests() { UpdateEntity.serverObject = server; }

        /// <summary>
        /// Clears the static field so no later test sees this instance's fake.
        /// </summary>
        public void Dispose() { UpdateEntity.serverObject = null; }

        [Fact]
        public void NoticesAndSessionCallsReachTheServer()
        {
            UpdateEntity.setmess("hello");
            UpdateEntity.updateProg();
            Assert.Equal(new[] { "setmess:hello", "updateProg" }, server.Calls);

            string msg = "";
            Assert.True(UpdateEntity.initLogin(true, ref msg));
            Assert.Equal("form=True", msg);

            string entId = "", errMsg = "x";
            UpdateEntity.GetSignedCrendential("42", "pw", ref entId, ref errMsg);
            Assert.Equal("ENT-42", entId);
            Assert.Equal("", errMsg);
        }

        [Fact]
        public void SaveGivesTheServersBoolAndMessageBack()
        {
            string msg = "";
            Assert.True(UpdateEntity.mergerTr("C1", "T1", ref msg));
            Assert.Equal("saved C1/T1", msg);
            Assert.False(UpdateEntity.mergerTr("C2", "", ref msg));
            Assert.Equal("saved C2/", msg);
        }

        [Fact]
        public void QueriesFillTheCallersTableAndReturnTheServersTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("no");
            string msg = "";
            Assert.True(UpdateEntity.GetEntryList(dt, new Hashtable { { "no", "E9" } }, ref msg));
            Assert.Equal("E9", dt.Rows[0][0]);
            Assert.Equal("1 row", msg);
            Assert.False(UpdateEntity.GetEntryListOneSp(dt, new Hashtable { { "no", "E8" } }, ref msg));
            Assert.Equal("no step E8", msg);

            DataTable ret = UpdateEntity.GetTransApplyList(null, "IN", 1, 2);
            Assert.Equal("IN:2", ret.Rows[0][0]);
        }

        [Fact]
        public void ValueCallsConvertTheServersAnswers()
        {
            string msg = "";
            // With CopAnswer still DBNull, the result is "" while the message still comes from the
            // server.
            Assert.Equal("", UpdateEntity.GetCop(ref msg));
            Assert.Equal("cop", msg);
            server.CopAnswer = "COP7";
            Assert.Equal("COP7", UpdateEntity.GetCop(ref msg));

            Assert.Equal(3, UpdateEntity.GetSingleNemsChgtmscnt("abc", ref msg));
            Assert.Equal("count abc", msg);

            Hashtable found = null;
            UpdateEntity.CusListQuery("L1", "R1", ref found, ref msg);
            Assert.Equal("R1", found["L1"]);
            Assert.Equal("found", msg);

            Assert.Equal("T5", UpdateEntity.gettest("T5", ref msg).TableName);
            Assert.Equal("test T5", msg);
        }

        [Fact]
        public void WithoutServerObjectTheDefaultResultsComeBack()
        {
            // Clears the field that the constructor set, so every call below must take its
            // no-server branch.
            UpdateEntity.serverObject = null;
            string msg = "m";
            Assert.Null(UpdateEntity.GetRight());
            Assert.Null(UpdateEntity.GetTransApplyList(new DataTable(), "IN"));
            Assert.Null(UpdateEntity.GetConMachinAppList(new DataTable()));
            Assert.Equal("", UpdateEntity.GetCop(ref msg));
            // No server means msg is never written, so it keeps "m".
            Assert.Equal("m", msg);
            // The no-server default is an empty table, not null, unlike GetRight and the list
            // queries above.
            Assert.Equal(0, UpdateEntity.gettest("T", ref msg).Rows.Count);
            Assert.Equal("", UpdateEntity.gettestmsg("T", ref msg));
            // Passes as long as this call does not throw when no server object is set.
            UpdateEntity.setmess("nobody listens");
        }
    }
}
