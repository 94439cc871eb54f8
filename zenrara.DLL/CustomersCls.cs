/*
 * Customer and supplier records in lt_Customers: numbering new entries through
 * AppCommon.GetNumber, saving, paging into a ListviewitemPage, loading one record, deleting
 * several and listing names. Paging runs a count query and a page query with the same filter. It
 * then copies the results into a DataTable with Chinese headings and hands it to the page control,
 * which loads page 1.
 */
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace zenrara.DLL
{
    public class CustomersCls
    {
        private readonly WarehouseBase<MCustomers> warehouseBase = new WarehouseBase<MCustomers>("lt_Customers");
        /// <summary>
        /// 取得客户供应商编号
        /// </summary>
        /// <returns>返回码及编号</returns>
        public string[] GetCusNo()
        {
            // The returned text is split on commas. GetSave uses element 0 as the Luid it hands
            // back and element 1 as Lno.
            string[] CCNo = AppCommon.GetNumber("lt_Customers", "CS").Split(',');
            return CCNo;
        }
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="mCustomers">实体</param>
        /// <param name="msg">返回消息</param>
        /// <param name="Luid">返回流水，编号</param>
        /// <returns></returns>
        public int GetSave(ref MCustomers mCustomers, out string msg, out string Luid)
        {
            int res = 0;
            // For updates, the returned Luid is simply the record's existing id.
            Luid = mCustomers.Luid.ToString();
            try
            {
                if (mCustomers.Luid != 0)
                {
                    res = warehouseBase.GetUpdate(mCustomers, false);
                    msg = "修改成功！";
                }
                else
                {
                    //需特别注意
                    string[] CCNo = GetCusNo();
                    // For a new record, Luid comes from the number procedure, not from the insert.
                    // Lno is set on the caller's object before inserting, so the caller sees the
                    // generated number afterwards.
                    Luid = CCNo[0];
                    mCustomers.Lno = CCNo[1];
                    res = warehouseBase.GetInsert(mCustomers);
                    msg = "新增成功！";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return res;
        }

        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            // where is appended after 1=1 as raw SQL, so it must be empty or begin with a space
            // and "and", for example " and Lname like '%A%'". The same text filters the count that
            // sets nMax.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format(@"select count(Luid) from lt_Customers where 1=1 {0}", where)));
            // Contact and address are not loaded here; both columns carry the fixed text 双击查询
            // instead.
            string sql = "select Luid,Lno,Lname,Lbank,LTaxId,'双击查询'as LContact,'双击查询'as LAddress,LRemark,LNewUser,LNewDate,LUpUser,LUpdate  from lt_Customers where 1=1 ";
            if (where != "")
                sql += where;
            // nCurrent is the row offset and pageSize the row count, with the newest LNewDate
            // first.
            sql += string.Format(" order by LNewDate desc limit {0},{1}",
                listviewitemPage.nCurrent, listviewitemPage.pageSize);

            List<MCustomers> listResult = warehouseBase.FindList(sql);
            DataTable newdt = new DataTable();
            newdt.Columns.Add("序号");
            newdt.Columns.Add("客户编号");
            newdt.Columns.Add("客户名称");
            newdt.Columns.Add("开户行");
            newdt.Columns.Add("税号");
            newdt.Columns.Add("联系人");
            newdt.Columns.Add("联系地址");
            newdt.Columns.Add("备注");
            newdt.Columns.Add("新建人");
            newdt.Columns.Add("新建时间");
            newdt.Columns.Add("最后修改人");
            newdt.Columns.Add("最后修改时间");
            for (int i = 0; i < listResult.Count; i++)
            {
                // Values are copied into the twelve columns by position in the order GetProperties
                // returns them. That order must match the headings above, and more than twelve
                // properties would make Rows.Add throw.
                PropertyInfo[] propertyInfo = listResult[i].GetType().GetProperties();
                object[] values = new object[propertyInfo.Length];
                for (int j = 0; j < propertyInfo.Length; j++)
                {
                    values[j] = propertyInfo[j].GetValue(listResult[i], null);
                }
                newdt.Rows.Add(values);
            }
            listviewitemPage.dataTable = newdt;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }

        public MCustomers GetInfo(int Luid)
        {
            string sql = "select * from lt_Customers where Luid = " + Luid;
            MCustomers listResult = warehouseBase.GetEntity(sql);
            return listResult;
        }
        public int GetDelte(string Luids)
        {
            // Every id is parsed as an int before any delete, so "3, 7" gives 3,7. A non-numeric
            // or empty entry throws FormatException and nothing is deleted.
            string ids = string.Join(",", Luids.Split(',').Select(x => Convert.ToInt32(x)));
            string sql = string.Format("delete from lt_Customers where Luid in ({0})", ids);
            return warehouseBase.GetDelete(sql);
        }
        /// <summary>
        /// 获取列表【只查询客户名称】
        /// </summary>
        /// <returns></returns>
        public List<MCustomers> GetInfos()
        {
            string sql = "select Luid,Lname from lt_Customers";
            List<MCustomers> listResult = warehouseBase.FindList(sql);
            return listResult;
        }
    }
}
