using System;
using System.Data;
using System.Reflection;
using System.Collections;
using System.Net;

namespace ZalroRia
{
    /// <summary>
    /// Static gateway that reaches the runtime-supplied server object purely by reflection. Every
    /// method looks a member up by its exact name, so renaming a method on either side breaks the
    /// link without any compile error.
    /// </summary>
    public class UpdateEntity
    {
       
        /// <summary>
        /// Set from outside before any call. While it stays null, each method skips the call and
        /// falls through with its default result.
        /// </summary>
        public static object serverObject = null;
       
        /// <summary>
        /// 空值SessionId
        /// </summary>
        public static void setnullSessionId()
        {
            if (serverObject != null)
                serverObject.GetType().InvokeMember("setnullSessionId", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, null);
            
        }
        /// <summary>
        /// 初始化Session
        /// </summary>
        /// <param name="isForm"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
public static bool initLogin(bool isForm,ref string msg){
 // Stays null when serverObject is unset, so the cast at the end needs a real server object.
 object nRes=null;
 // The args array carries values both ways. InvokeMember copies the callee's final ref/out values
 // back into the array slots, which is why msg is read from args after the call, not from the
 // local variable.
 object[] args={isForm,msg};
   ParameterModifier[] ptkey = new ParameterModifier[1];
    // Add one element to the parameter list and set it up
    ptkey[0] = new ParameterModifier(2);
    // Marks index 1 (msg) as by-ref. With 4 arguments, for example, the last slot is index 3.
    ptkey[0][1] = true;
 if(serverObject!=null)
nRes=serverObject.GetType().InvokeMember("initLogin",BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static,null,serverObject,args,ptkey,null,null);
     // Taken from the array slot, so it holds whatever the server wrote. If the server leaves the
     // value null, ToString throws.
     msg=args[1].ToString();
   // Unboxing requires the server to return a bool; any other return type fails this cast.
   return (bool)nRes;
}
        /// <summary>
        /// 获取随机COP_EMS_NO
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetCop(ref string msg)
        {
            // Declared as object so the server may return null or DBNull, which are both handled
            // below.
            object nRes =null;
            object[] args = { msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(1);
            // msg is the only argument, so it sits at index 0.
            ptkey[0][0] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetCop", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            // Read back before the result is normalised, so msg reflects the server's message even
            // when no code comes back.
            msg = args[0].ToString();
            // Both a missing result and a database null become an empty string, so callers can
            // treat "" as "no code obtained".
            if (Convert.IsDBNull(nRes) || nRes == null)
                nRes = "";
            return nRes.ToString();
        }
    

        /// <summary>
        /// 合同核销
        /// </summary>
        /// <param name="COP_TR_NO"></param>
        /// <param name="TR_NO"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerTr( string COP_TR_NO, string TR_NO, ref string msg)
        {

            object nRes = null;
            // The argument order must match the server method's parameter order exactly;
            // reflection binds by position, not by name.
            object[] args = { COP_TR_NO,  TR_NO, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            // Only the trailing msg slot (index 2 of 3) is by-ref; the two numbers are passed by
            // value.
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerTr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[2].ToString();
            return (bool)nRes;

          
        }

     

        /// <summary>
        /// 角色的敏感权限
        /// </summary>
        /// <param name="biztype"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string GetAuthSql(string biztype, ref string msg)
        {
            object nRes = null;
            // biztype goes in by value; msg goes both ways.
            object[] args = { biztype, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetAuthSql", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[1].ToString();
            // Returns the server's result as text, so any return type is accepted as long as it is
            // not null.
            return nRes.ToString();

        }
        /// <summary>
        /// 【账册核销】管理账册核销并返回账册核销结果集合
        /// </summary>
        /// <param name="dtList">账册列表，可以批量处理</param>
        /// <param name="qryExp">查询条件：
        /// rowsNumber：每页显示条数，Int32
        /// offset：起始行数， Int32
        /// "start", DateTime
        /// "end", DateTime
        /// "ieFlag", String
        /// "etpsPreent", String 
        /// "cusEtpsPreent", String
        /// "certiCode", String
        /// "certiName", String 
        /// "impExpCusNo", String
        /// </param>
        /// <returns>账册核销结果集合</returns>
        public static string GetCopTrNo(DataTable dtList, Hashtable qryExp)
        {

            object nRes = null;
            // No ParameterModifier here, yet InvokeMember still writes any by-ref values back into
            // args.
            object[] args = { dtList, qryExp };

            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetCopTrNo", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
          
            // This reassigns only the local parameter. The caller keeps its own reference, so
            // results reach it through the DataTable the server fills in place.
            dtList = (DataTable)(args[0]);
            return nRes.ToString();
        }
        /// <summary>
        /// 新增手工录入的账册
        /// </summary>
        /// <param name="COP_EMS_NO"></param>
        /// <param name="TRADE_CODE"></param>
        /// <param name="SYS_TYPE"></param>
        /// <param name="msg"></param>
        public static bool mergerManual(string COP_EMS_NO, string TRADE_CODE, string SYS_TYPE, ref string msg)
        {

            object nRes = null;
            // Four arguments; msg is last, at index 3.
            object[] args = { COP_EMS_NO, TRADE_CODE, SYS_TYPE, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerManual", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[3].ToString();
            return (bool)nRes;

        }
        /// <summary>
        /// 获取查询手工账册列表
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetManualListQueryPts2(DataTable dtList, params object[] Param)
        {
            object nRes = null;
            // Param is placed as a single element, so the server method must declare an object[]
            // parameter in that position. Reflection does not expand params arrays.
            object[] args = { dtList, Param };
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetManualListQueryPts2", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

            // Has no effect outside this method. The caller sees changes only through the shared
            // DataTable instance.
            dtList = (DataTable)(args[0]);
            return (DataTable)(nRes);
        }

        /// <summary>
        /// 修改账册编号
        /// </summary>
        /// <param name="seqNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerDec(string seqNo, string isweb, ref string msg)
        {

            object nRes = null;
            // isweb is passed through unchanged as a string; its meaning is decided by the server.
            object[] args = { seqNo, isweb, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerDec", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[2].ToString();
            return (bool)nRes;


        }


        
        /// <summary>
        ///  【txt导入单证】单证导入查询
        /// </summary>
        /// <param name="dtList">报文列表</param>
        /// <param name="hashCondition">查询条件</param>
        /// <param name="msg"></param>
        /// <returns>报文列表</returns>
        public static bool GetEntryList(DataTable dtList, Hashtable hashCondition, ref string msg)
        {
           
            object nRes = null;
            object[] args = { dtList, hashCondition, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            // Called without the modifier array; binding falls back to matching the runtime types
            // of args.
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetEntryList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
                
            dtList = (DataTable)(args[0]);
            msg = args[2].ToString();
            
            return (bool)nRes;
        }
        /// <summary>
        ///  【txt导入单证】单证导入查询
        /// </summary>
        /// <param name="dtList">报文列表</param>
        /// <param name="hashCondition">查询条件</param>
        /// <param name="msg"></param>
        /// <returns>报文列表</returns>
        public static bool GetEntryListOneSp(DataTable dtList, Hashtable hashCondition, ref string msg)
        {

            object nRes = null;
            // Same shape as GetEntryList.
            object[] args = { dtList, hashCondition, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetEntryListOneSp", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

            dtList = (DataTable)(args[0]);
            msg = args[2].ToString();

            return (bool)nRes;
        }



        public static DataTable getEntryDownList(DataTable dtWeb, DataTable dtEntryidDownList, ref string msg)
        {
            object nRes = null;
            // Two tables are passed. The server may replace or fill either one; only msg is copied
            // back to the caller.
            object[] args = { dtWeb, dtEntryidDownList, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("getEntryDownList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            // Only the local is updated. The caller sees rows added to its own instance, but not a
            // replacement table.
            dtEntryidDownList = (DataTable)(args[1]);

            // Like the two entry-list calls above, this one returns the server's message.
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 查询进度条
        /// </summary>
        public static void updateProg()
        {
            // Passes null for args, so the target must take no parameters.
            if (serverObject != null)
                serverObject.GetType().InvokeMember("updateProg", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, null);
           
        }
        /// <summary>
        /// Parameterless forward, with the same null guard as updateProg.
        /// </summary>
        public static void updateProgAutoWin()
        {
            if (serverObject != null)
                serverObject.GetType().InvokeMember("updateProgAutoWin", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, null);

        }
        /// <summary>
        /// Parameterless forward, with the same null guard as updateProg.
        /// </summary>
        public static void updateProgAuto()
        {
            if (serverObject != null)
                serverObject.GetType().InvokeMember("updateProgAuto", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, null);

        }

        /// <summary>
        /// 获取Html页面
        /// </summary>
        /// <param name="uriStr">服务端连接地址</param>
        /// <param name="cookie">Cookie集合</param>
        /// <param name="referer">提交来源</param>
        /// <returns>Html源码</returns>
        public static string GetData(string uriStr, CookieContainer cookie,params string[] referer)
        {
            // Result is returned as the server's text; the cookie container is passed by reference
            // as an object, so cookies the server adds are visible to the caller.
            object nRes = null;
            // referer is passed as one string[] element, so the server method needs a string[]
            // parameter in that position.
            object[] args = { uriStr,cookie,referer};
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetData", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

            return nRes.ToString();
        }

        /// <summary>
        /// 【权限管理】获取权限信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetRight()
        {
            // Returns null when no server object is set, instead of casting a missing result.
            object nRes = null;
            if (serverObject != null)
            {
                // Null args means a parameterless server method.
                nRes = serverObject.GetType().InvokeMember("GetRight", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, null);

                return (DataTable)(nRes);
            }
            return null;
        }

        /// <summary>
        /// 【转厂】获取查询转厂申请表数据
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="type"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetTransApplyList(DataTable dtList, string type, params object[] Param)
        {
            object nRes = null;
            // type sits between the table and the params array; the server signature must keep
            // that order.
            object[] args = { dtList, type, Param };

            if (serverObject != null)
            {
                nRes = serverObject.GetType().InvokeMember("GetTransApplyList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

                // The cast happens only inside the guard, so an unset server yields null.
                return (DataTable)(nRes);
            }
            return null;
        }
        /// <summary>
        /// 【转厂出入库】完成转厂的出入库操作
        /// </summary>
        /// <param name="outTradeCode">转出账册编号</param>
        /// <param name="outCopAppNo">转出申请表编号</param>
        /// <param name="preFlag">账册备案预核销标志，必须为：N需预核销，否则将会更改备案库存数量</param>
        /// <param name="goodstype">商品角色</param>
        /// <param name="OUT_STATUS">转出账册状态</param>
        /// <param name="IN_STATUS">转入账册状态</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public static bool mergerTransApply(string outTradeCode, string outCopAppNo, string preFlag, string goodstype, string OUT_STATUS, string IN_STATUS, ref string msg)
        {
            // Starts as false; the value is replaced only when a server object is present.
            object nRes = false;
            // Seven arguments; msg is at index 6.
            object[] args = { outTradeCode, outCopAppNo, preFlag, goodstype, OUT_STATUS, IN_STATUS, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(7);
            // Only msg is by-ref. The status strings are inputs.
            ptkey[0][6] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerTransApply", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[6].ToString();
            return (bool)nRes;
        }

        /// <summary>
        /// 【转仓单录入】获取出入库数据
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="type"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetConBillQuery(DataTable dtList, string type, params object[] Param)
        {
            object nRes = null;
            // Same layout as GetTransApplyList: table, type, then one object[] element.
            object[] args = { dtList, type, Param };

            if (serverObject != null)
            {
                nRes = serverObject.GetType().InvokeMember("GetConBillQuery", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

                return (DataTable)(nRes);
            }
            return null;
        }

        /// <summary>
        ///【转仓单录入】完成转仓库的出入库操作
        /// </summary>
        /// <param name="APP_NO">转仓计划编号</param>
        /// <param name="OUT_COP_BILL_NO">转出转仓单编号</param>
        /// <param name="preFlag">账册备案预核销标志，必须为：N需预核销，否则将会更改备案库存数量</param>
        /// <param name="goodstype">商品角色</param>
        /// <param name="OUT_STATUS">转出账册状态</param>
        /// <param name="IN_STATUS">转入账册状态</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public static bool mergerConBill(string APP_NO, string OUT_COP_BILL_NO, string preFlag, string goodstype, string OUT_STATUS, string IN_STATUS, ref string msg)
        {
            object nRes = false;
            // Same seven-slot layout as mergerTransApply, with msg at index 6.
            object[] args = { APP_NO, OUT_COP_BILL_NO, preFlag, goodstype, OUT_STATUS, IN_STATUS, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(7);
            ptkey[0][6] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerConBill", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
                
            msg = args[6].ToString();
            return (bool)nRes;
        }

        /// <summary>
        /// 【退仓单录入】获取出入库数据
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="type"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetBackBillQuery(DataTable dtList, string type, params object[] Param)
        {
            object nRes = null;
            // Same layout as GetConBillQuery.
            object[] args = { dtList, type, Param };

            if (serverObject != null)
            {
                nRes = serverObject.GetType().InvokeMember("GetBackBillQuery", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

                return (DataTable)(nRes);
            }
            return null;
        }

        /// <summary>
        ///【退仓单录入】完成退仓的出入库操作
        /// </summary>
        /// <param name="APP_NO">转仓计划编号</param>
        /// <param name="IN_COP_BILL_NO">转入转仓单编号</param>
        /// <param name="preFlag">账册备案预核销标志，必须为：N需预核销，否则将会更改备案库存数量</param>
        /// <param name="goodstype">商品角色</param>
        /// <param name="OUT_STATUS">转出账册状态</param>
        /// <param name="IN_STATUS">转入账册状态</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public static bool mergerBackBill(string APP_NO, string IN_COP_BILL_NO, string preFlag, string goodstype, string OUT_STATUS, string IN_STATUS, ref string msg)
        {
            object nRes = false;
            // Same seven-slot layout, with msg at index 6.
            object[] args = { APP_NO, IN_COP_BILL_NO, preFlag, goodstype, OUT_STATUS, IN_STATUS, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(7);
            ptkey[0][6] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerBackBill", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
                
            msg = args[6].ToString();
            return (bool)nRes;
        }

        /// <summary>
        ///【手工账册发票-调整申报状态】
        /// </summary>
        /// <param name="Ems_No"></param>
        /// <param name="SYS_TYPE"></param>
        /// <param name="OPER_STAT"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerManualDcr(string Ems_No, string SYS_TYPE, string OPER_STAT, ref string msg)
        {

            object nRes = null;
            // Four arguments; the status code sits before msg, at index 2.
            object[] args = { Ems_No, SYS_TYPE, OPER_STAT, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerManualDcr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[3].ToString();
            return (bool)nRes;

        }
        /// <summary>
        /// 【手工账册发票-调整申报状态】获取查询手工账册发票列表
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetManualDceListQueryPts2(DataTable dtList, params object[] Param)
        {
            object nRes = null;
            // Param must arrive as an object[] parameter on the server side.
            object[] args = { dtList, Param };
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetManualDceListQueryPts2", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

            dtList = (DataTable)(args[0]);
            return (DataTable)(nRes);
        }



        /// <summary>
        /// 【结转】获取结转计划表
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetConMachinAppList(DataTable dtList, params object[] Param)
        {
            object nRes = null;
            // Returns null when no server object is set; the table is not read back.
            object[] args = { dtList, Param };

            if (serverObject != null)
            {
                nRes = serverObject.GetType().InvokeMember("GetConMachinAppList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

                return (DataTable)(nRes);
            }
            return null;
        }

        /// <summary>
        /// 【结转计划录入】审核
        /// </summary>
        /// <param name="OUT_COP_APP_NO">发货企业内部编号</param>
        /// <param name="OUT_TRADE_CODE">账册编号</param>
        /// <param name="preFlag">备案预核销标志	必选项N为备案核销，L为料件转内销预核销，E为成品转内销预核销，D为不做电子底账功能</param>
        /// <param name="msg">操作结果信息返回</param>
        /// <returns></returns>
        public static bool mergerConMachinApp(string OUT_COP_APP_NO,string OUT_TRADE_CODE, string preFlag, ref string msg)
        {
            object nRes = false;
            // preFlag is passed through unchanged; the values it may take are decided by the
            // server.
            object[] args = { OUT_COP_APP_NO, OUT_TRADE_CODE, preFlag, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerConMachinApp", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
            return (bool)nRes;
        }

        /// <summary>
        /// 【结转出入库】获取出入库数据
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="type"></param>
        /// <param name="Param"></param>
        /// <returns></returns>
        public static DataTable GetConMachinConBillQuery(DataTable dtList, string type, int index, params object[] Param)
        {
            object nRes = null;
            // index is boxed as an int, so the server parameter must be an int for binding to
            // succeed.
            object[] args = { dtList, type, index, Param };

            if (serverObject != null)
            {
                nRes = serverObject.GetType().InvokeMember("GetConMachinConBillQuery", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);

                return (DataTable)(nRes);
            }
            return null;
        }

        /// <summary>
        /// 【结转出入库】获取出入库数据
        /// </summary>
        /// <param name="APP_NO"></param>
        /// <param name="OUT_COP_BILL_NO"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerConMachinConBill(string APP_NO, string OUT_COP_BILL_NO, string preFlag, string TransApplyType, ref string msg)
        {
            object nRes = false;
            // Five arguments; msg is at index 4.
            object[] args = { APP_NO, OUT_COP_BILL_NO, preFlag, TransApplyType, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(5);
            ptkey[0][4] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerConMachinConBill", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[4].ToString();
            return (bool)nRes;
        }

        /// <summary>
        /// 【账册收发货台账】查询账册收发货台账信息
        /// </summary>
        /// <param name="hashCondition">账册条件</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetSPAccList(DataTable dtList, Hashtable hashCondition, ref string msg)
        {

            object nRes = null;
            // Three arguments; msg is at index 2.
            object[] args = { dtList, hashCondition, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSPAccList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
           
            dtList = (DataTable)(args[0]);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 【账册收发货台账】完成账册收发货的海关账册的核销
        /// </summary>
        /// <param name="billNo">提单编号</param>
        /// <param name="IdStatInfo">账册核销和状态信息：账册编号1,进口保税数量,出口保税数量|账册编号2,进口保税数量,出口保税数量|账册编号n，进口保税数量,出口保税数量</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSPAcc(string billNo, string IdStatInfo, ref string msg)
        {
            object nRes = false;
            // IdStatInfo is passed as one string; any splitting of it is done by the server.
            object[] args = { billNo, IdStatInfo, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSPAcc", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[2].ToString();
            return (bool)nRes;

        }

        /// <summary>
        /// 设置错误信息
        /// </summary>
        /// <param name="mess"></param>
        public static void setmess(string mess)
        {
            if (serverObject != null)
                serverObject.GetType().InvokeMember("setmess", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, new object[] { mess });
            
        }

        public static DataTable gettest(string code,ref string msg)
        {
            // This new table is returned while no server object is set.
            object nRes = new DataTable();
            object[] args = { code, msg };
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("gettest", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[1].ToString();
            return (DataTable)nRes;
        }

        public static string gettestmsg(string code, ref string msg)
        {
            // Starts as "" so ToString works when no server object is set.
            object nRes = "";
            object[] args = { code, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("gettestmsg", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[1].ToString();
            return nRes.ToString();
        }

       
       
        /// <summary>
        /// 修改非保注销单
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emlno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNptsEml(string seqno, string emlno, ref string msg)
        {
            object nRes = null;
            // Three arguments; msg is at index 2.
            object[] args = { seqno, emlno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNptsEml", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[2].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取非保注销单列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNptsEmlList(Hashtable qryExp, ref string msg)
        {
            object nRes = null;
            // Two arguments; msg is at index 1 and is read back even though no modifier is passed.
            object[] args = { qryExp, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNptsEmlList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[1].ToString();
            return (DataTable)(nRes);

        }
       


        /// <summary>
        /// 单一窗口部分报文提取
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        public static void GetDyckDecList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            // msg is the only value returned; the table is filled in place.
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetDyckDecList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            
            msg = args[2].ToString();

        }
        /// <summary>
        ///  【账册备案单 复杂版】账册单证发送状态修改
        /// </summary>
        /// <param name="seqNo">备案序号</param>
        /// <param name="ieflag">录单类型(进出口标识)</param>
        /// <param name="decseqno">账册序号</param>
        /// <param name="encryptString">签名原文</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerDecSingle(string seqNo, string ieflag, string decseqno, string encryptString, ref string msg)
        {

            object nRes = null;
            // encryptString is passed by value; only msg at index 4 comes back.
            object[] args = { seqNo, ieflag, decseqno, encryptString, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(5);
            ptkey[0][4] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerDecSingle", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[4].ToString();
            return (bool)nRes;


        }

        public static void GetSignedCrendential(string random, string password, ref string entId, ref string errMsg)
        {
            object nRes = null;
            // Two by-ref outputs, entId and errMsg, at indices 2 and 3.
            object[] args = { random, password, entId, errMsg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            ptkey[0] = new ParameterModifier(4);
            // Both trailing slots are marked by-ref, so the server can set both.
            ptkey[0][2] = true;
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSignedCrendential", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            // Each output is read from its own slot. A null in either slot makes ToString throw.
            entId = args[2].ToString();
            errMsg = args[3].ToString();
        }

        /// <summary>
        ///  【单一窗口出租车】单一窗口出租车报文提取
        /// </summary>
        /// <param name="dtList">接收datable</param>
        /// <param name="json">传出参数JSON</param>
        /// <param name="msg">操作结果信息返回</param>
        public static void GetDyckTaxi(DataTable dtList, string json, string type, ref string msg)
        {

            object nRes = null;
            // type is placed before msg; msg is at index 3.
            object[] args = { dtList, json, type, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetDyckTaxi", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
        }
        /// <summary>
        /// 处理税单信息
        /// </summary>
        /// <param name="drSource"></param>
        /// <param name="msg"></param>
        public static bool mergerTax(DataRow drSource, string taxHeadSeqNo,string taxcode, ref string msg)
        {
            object nRes = null;
            // The DataRow is passed by reference as an object, so edits the server makes to it
            // show in the caller's row.
            object[] args = { drSource, taxHeadSeqNo, taxcode, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerTax", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 单一窗口单据状态回退
        /// </summary>
        /// <param name="b_inputDate"></param>
        /// <param name="e_inputDate"></param>
        /// <param name="dtList"></param>
        /// <param name="msg"></param>
        public static void BillListQuery(DateTime b_inputDate, DateTime e_inputDate, DataTable dtList, ref string msg)
        {
            object nRes = null;
            // The DateTime values are boxed copies; only msg is returned.
            object[] args = { b_inputDate, e_inputDate, dtList, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("BillListQuery", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
        }
        /// <summary>
        /// 领导审批报文提取
        /// </summary>
        /// <param name="listNo"></param>
        /// <param name="hashreturn"></param>
        /// <param name="msg"></param>
        public static void CusListQuery(string listNo, string regCoCgacS, ref Hashtable hashreturn, ref string msg)
        {

            object nRes = null;
            // hashreturn and msg are both by-ref, at indices 2 and 3.
            object[] args = { listNo, regCoCgacS, hashreturn, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][2] = true;
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("CusListQuery", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            // Unlike the DataTable locals elsewhere, hashreturn is a ref parameter, so a
            // replacement Hashtable does reach the caller.
            hashreturn = (Hashtable)args[2];
            msg = args[3].ToString();

        }
        /// <summary>
        ///  【账册收发货台账】账册收发货台账查询
        /// </summary>
        /// <param name="dtList">账册列表</param>
        /// <param name="json">json条件</param>
        /// <param name="msg"></param>
        public static void GetSPAccNew(DataTable dtList, string json, ref string msg)
        {

            object nRes = null;
            // The table is filled in place; msg is at index 2.
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSPAccNew", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);

            msg = args[2].ToString();

        }
        /// <summary>
        /// 【账册收发货台账】完成账册收发货的海关账册的核销
        /// </summary>
        /// <param name="drSource"></param>
        /// <param name="entryId"></param>
        /// <param name="guaId"></param>
        /// <param name="grtInfoSeqNo"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSPAccNew(DataRow drSource, string entryId, string guaId, string grtInfoSeqNo, ref string msg)
        {
            object nRes = null;
            // Five arguments; msg is at index 4.
            object[] args = { drSource, entryId, guaId, grtInfoSeqNo, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(5);
            ptkey[0][4] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSPAccNew", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
           
            msg = args[4].ToString();
            return (bool)nRes;

        }
        /// <summary>
        /// 修改总运单
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNems(string seqno, string emsno, ref string msg)
        {
            object nRes = null;
            // Same three-slot layout as mergerNptsEml.
            object[] args = { seqno, emsno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNems", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[2].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取总运单列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNemsList(Hashtable qryExp, ref string msg)
        {
            object nRes = null;
            // Two arguments; msg is at index 1.
            object[] args = { qryExp, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNemsList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[1].ToString();
            return (DataTable)(nRes);

        }
        /// <summary>
        /// 修改分运单
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emlno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNemsTr(string seqno, string emlno, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, emlno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNemsTr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[2].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取分运单列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNemsTrList(Hashtable qryExp, ref string msg)
        {
            object nRes = null;
            object[] args = { qryExp, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNemsTrList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[1].ToString();
            return (DataTable)(nRes);

        }
        /// <summary>
        /// 更新尾记录列表
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNemsDcr(string seqno, string emsno, string Status, ref string msg)
        {
            object nRes = null;
            // Status sits before msg; msg is at index 3.
            object[] args = { seqno, emsno, Status, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNemsDcr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取尾记录列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNemsDcrList(Hashtable qryExp, ref string msg)
        {
            object nRes = null;
            object[] args = { qryExp, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNemsDcrList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[1].ToString();
            return (DataTable)(nRes);

        }
        /// <summary>
        /// 获取余量
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerInvt(string seqno, string emsno, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, emsno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerInvt", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[2].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetInvtList(Hashtable qryExp,DataTable dt, ref string msg)
        {
            object nRes = null;
            // The query Hashtable comes first and the table second, which is the reverse of the
            // DataTable-first methods.
            object[] args = { qryExp, dt, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetInvtList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }

        /// <summary>
        /// 单耗确认单保存接口-保持
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="RotateDclNo"></param>
        /// <param name="billtype"></param>
        /// <param name="instatus"></param>
        /// <param name="outstatus"></param>     
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNbhl(string seqno, string RotateDclNo, string billtype, string instatus, string outstatus, ref string msg)
        {
            object nRes = null;
            // Six arguments; msg is at index 5.
            object[] args = { seqno, RotateDclNo, billtype, instatus, outstatus, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(6);
            ptkey[0][5] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNbhl", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[5].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取单耗确认单列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNbhlList(Hashtable qryExp, DataTable dt, ref string msg)
        {
            object nRes = null;
            object[] args = { qryExp, dt, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNbhlList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 单耗确认单编辑保存接口-保持
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="BhlBillNo"></param>
        /// <param name="enttype"></param>
        /// <param name="billtype"></param>
        /// <param name="instatus"></param>
        /// <param name="outstatus"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNbhlBill(string seqno, string BhlBillNo, string enttype, string billtype, string instatus, string outstatus, ref string msg)
        {
            object nRes = null;
            // Seven arguments; msg is at index 6.
            object[] args = { seqno, BhlBillNo, enttype, billtype, instatus, outstatus, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(7);
            ptkey[0][6] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNbhlBill", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[6].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取单耗确认单编辑接口保持
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNbhlBillList(Hashtable qryExp, DataTable dt, ref string msg)
        {
            object nRes = null;
            object[] args = { qryExp, dt, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNbhlBillList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 保存货物暂存以及进出转单证
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNptsPr(string seqno, ref string msg)
        {
            object nRes = null;
            // Two arguments; msg is at index 1.
            object[] args = { seqno,  msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNptsPr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[1].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取单一窗口货物暂存以及进出转单证列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNemsNptsPRList(Hashtable qryExp, DataTable dt, ref string msg)
        {
            object nRes = null;
            object[] args = { qryExp, dt, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNemsNptsPRList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 非保货物申报单证总运单申报
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerNptsSf(string seqno, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerNptsSf", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[1].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取非保货物申报单证列表
        /// </summary>
        /// <param name="qryExp"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetNemsNptsSFList(Hashtable qryExp,DataTable dt, ref string msg)
        {
            object nRes = null;
            object[] args = { qryExp,dt, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetNemsNptsSFList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }

        #region 单个修改状态更新界面状态
        /// <summary>
        /// 单个修改 非保注销单
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emlno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNptsEml(string seqno, string emlno,string statusName, ref string msg)
        {
            object nRes = null;
            // statusName is added before msg; msg is at index 3.
            object[] args = { seqno, emlno, statusName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNptsEml", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取非保注销单列表 更新界面状态
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetSingleNptsEmlList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNptsEmlList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 单个修改分运单
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNemsTr(string seqno, string emsno,string statusName, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, emsno, statusName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNemsTr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取分运单列表 更新界面状态
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetSingleNemsTrList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNemsTrList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 单个修改总运单
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNems(string seqno, string emsno,string statusName, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, emsno, statusName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNems", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[3].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取总运单列表 更新界面状态
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetSingleNemsList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNemsList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 获取单个余量
        /// </summary>
        /// <param name="hsParm"></param>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleInvt(Hashtable hsParm, string seqno, string emsno,string Status, string statusName,string dclTypecdName, ref string msg)
        {
            object nRes = null;
            // Seven arguments with the Hashtable first; msg is at index 6.
            object[] args = { hsParm, seqno, emsno, Status, statusName, dclTypecdName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(7);
            ptkey[0][6] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleInvt", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[6].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取余量列表 更新界面状态
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetSingleInvtList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleInvtList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
            return (DataTable)(nRes);
        }
        /// <summary>
        /// 单个 单耗确认单保存接口-保持
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="RotateDclNo"></param>
        /// <param name="billtype"></param>
        /// <param name="instatus"></param>
        /// <param name="outstatus"></param>     
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNbhl(string seqno, string RotateDclNo, string billtype, string instatus, string instatusname, string outstatus, string outstatusname,ref string msg)
        {
            object nRes = null;
            // Name fields sit right after their status codes; msg is at index 7.
            object[] args = { seqno, RotateDclNo, billtype, instatus, instatusname ,outstatus, outstatusname, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(8);
            ptkey[0][7] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNbhl", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[7].ToString();
            return (bool)nRes;
        }

        /// <summary>
        /// 获取单耗确认单列表 更新界面状态
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void GetSingleNbhlList(DataTable dtList, string json,string BillType, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, BillType, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNbhlList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[3].ToString();
        }
        /// <summary>
        /// 单个 单耗确认单编辑保存接口-保持
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="BhlBillNo"></param>
        /// <param name="enttype"></param>
        /// <param name="billtype"></param>
        /// <param name="instatus"></param>
        /// <param name="outstatus"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNbhlBill(string seqno, string BhlBillNo, string enttype, string billtype, string instatus,string instatusname ,string outstatus,string outstatusname ,ref string msg)
        {
            object nRes = null;
            // Nine arguments; msg is at index 8.
            object[] args = { seqno, BhlBillNo, enttype, billtype, instatus,instatusname, outstatus,outstatusname ,msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(9);
            ptkey[0][8] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNbhlBill", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[8].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 单个单耗确认单编辑接口保持
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static void GetSingleNbhlBillList(DataTable dtList, string json, string BillType, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, BillType, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(4);
            ptkey[0][3] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNbhlBillList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[3].ToString();
        }
        /// <summary>
        /// 单一窗口货物暂存
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNptsPr(string seqno,string GcdNo,string Status, string statusName, ref string msg)
        {
            object nRes = null;
            // Five arguments; msg is at index 4.
            object[] args = { seqno, GcdNo, Status, statusName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(5);
            ptkey[0][4] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNptsPr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[4].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取单一窗口货物暂存以及进出转单证列表
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        public static void GetSingleNemsNptsPRList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNemsNptsPRList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
        }
        /// <summary>
        /// 单个非保货物申报单证总运单申报
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNptsSf(string seqno, string BillNo, string Status, string statusName, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, BillNo, Status, statusName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(5);
            ptkey[0][4] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNptsSf", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[4].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取非保货物申报单证列表
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        public static void GetSingleNemsNptsSFList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNemsNptsSFList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
        }
        /// <summary>
        /// 单个更新尾记录列表
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="emsno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool mergerSingleNemsDcr(string seqno, string emsno, string Status,string statusName, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, emsno, Status, statusName, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(5);
            ptkey[0][4] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("mergerSingleNemsDcr", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[4].ToString();
            return (bool)nRes;
        }
        /// <summary>
        /// 获取尾记录列表
        /// </summary>
        /// <param name="dtList"></param>
        /// <param name="json"></param>
        /// <param name="msg"></param>
        public static void GetSingleNemsDcrList(DataTable dtList, string json, ref string msg)
        {
            object nRes = null;
            object[] args = { dtList, json, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(3);
            ptkey[0][2] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNemsDcrList", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args);
            msg = args[2].ToString();
        }
        /// <summary>
        /// 总运单变更次数
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static int GetSingleNemsChgtmscnt(string seqno, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNemsChgtmscnt", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[1].ToString();
            // Unboxing requires an exact Int32 from the server; a boxed long or decimal fails this
            // cast.
            return (int)nRes;
        }
        /// <summary>
        /// 非保注销单变更次数
        /// </summary>
        /// <param name="seqno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static int GetSingleNptsEmlChgtmscnt(string seqno, ref string msg)
        {
            object nRes = null;
            object[] args = { seqno, msg };
            ParameterModifier[] ptkey = new ParameterModifier[1];
            // Add one element to the parameter list and set it up
            ptkey[0] = new ParameterModifier(2);
            ptkey[0][1] = true;
            if (serverObject != null)
                nRes = serverObject.GetType().InvokeMember("GetSingleNptsEmlChgtmscnt", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, serverObject, args, ptkey, null, null);
            msg = args[1].ToString();
            // Same exact-Int32 requirement as GetSingleNemsChgtmscnt.
            return (int)nRes;
        }
        #endregion

    }
}
