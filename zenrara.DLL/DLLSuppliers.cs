/*
 * Manages supplier records in lt_Suppliers: numbering new suppliers, inserting or updating them,
 * deleting by id list, and producing a paged, header-labelled table for a ListviewitemPage.
 * GetSave takes the new id and number from GetNo before inserting. GetInfo maps each MSuppliers
 * into a table row by reflection.
 */
using zenrara.Common;
using zenrara.Controls;
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace zenrara.DLL
{
    public class DLLSuppliers
    {
        WarehouseBase<MSuppliers> warehouseBase = new WarehouseBase<MSuppliers>("lt_Suppliers");

        /// <summary>
        /// 获取供应商编号
        /// </summary>
        /// <returns></returns>
        public string[] GetNo()
        {
            // GetNumber's result is split on commas; GetSave reads part 0 as the new Luid and part
            // 1 as the supplier number, so at least two parts are needed.
            string[] code = AppCommon.GetNumber("lt_Suppliers", "SL").Split(',');
            return code;
        }

        /// <summary>
        /// Supp保存
        /// </summary>
        /// <param name="mSuppliers"></param>
        /// <returns></returns>
        public int GetSave(ref MSuppliers mSuppliers, out string msg, out string Luid)
        {
            int rows = 0;
            // Luid starts as the current id; on insert it is replaced by the generated id text,
            // and because mSuppliers is passed by ref the caller also sees the new Lno.
            Luid = mSuppliers.Luid.ToString();
            try
            {
                if (mSuppliers.Luid != 0)
                {
                    rows = warehouseBase.GetUpdate(mSuppliers, false);
                    msg = "修改成功！";
                }
                else
                {
                    string[] code = GetNo();
                    Luid = code[0];
                    mSuppliers.Lno = code[1];
                    rows = warehouseBase.GetInsert(mSuppliers);
                    msg = "新增成功！";
                }
            }
            catch (Exception ex)
            {
                // On failure rows stays 0 and msg carries the exception text.
                msg = ex.Message;
            }
            return rows;
        }

        /// <summary>
        /// 获取Supplier信息
        /// </summary>
        /// <param name="where"></param>
        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {

            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(string.Format(@"select count(Luid) from lt_suppliers where 1=1 {0}", where)));

            // Contact and address come back as the fixed text 双击查询 instead of stored values;
            // GetInfo(int) returns the full record.
            string sql = @"select Luid,Lno,Lname,Lbuyer,Lsource,'双击查询'as LContact,'双击查询'as LAddress,LRemark,LNewUser,LNewDate,LUpUser,LUpdate  from lt_Suppliers where 1=1 ";
            if (where != "") sql += where;
            sql += string.Format(" order by LNewDate desc limit {0},{1}", listviewitemPage.nCurrent, listviewitemPage.pageSize);
            List<MSuppliers> Suppliers = warehouseBase.FindList(sql);

            DataTable dataTable = new DataTable();
            // Twelve headers in the same order as the twelve selected columns; 序号 receives the
            // first value, Luid.
            dataTable.Columns.Add("序号");
            dataTable.Columns.Add("供应商编号");
            dataTable.Columns.Add("供应商名称");
            dataTable.Columns.Add("负责采购员");
            dataTable.Columns.Add("来源");
            dataTable.Columns.Add("联系人");
            dataTable.Columns.Add("联系地址");
            dataTable.Columns.Add("备注");
            dataTable.Columns.Add("新建人");
            dataTable.Columns.Add("新建时间");
            dataTable.Columns.Add("最后修改人");
            dataTable.Columns.Add("最后修改时间");
            for (int i = 0; i < Suppliers.Count; i++)
            {
                // Values go to columns purely by position in the property array, so MSuppliers'
                // properties must line up with the twelve headers; an array longer than the column
                // count makes Rows.Add throw.
                PropertyInfo[] propertys = Suppliers[i].GetType().GetProperties();
                object[] objs = new object[propertys.Length];
                for (int j = 0; j < propertys.Length; j++)
                {
                    objs[j] = propertys[j].GetValue(Suppliers[i], null);
                }
                dataTable.Rows.Add(objs);
            }
            listviewitemPage.dataTable = dataTable;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }

        /// <summary>
        /// 获取指定供应商
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public MSuppliers GetInfo(int Luid)
        {
            string sql = "select * from lt_Suppliers where Luid = " + Luid;
            MSuppliers mSuppliers = warehouseBase.GetEntity(sql);
            return mSuppliers;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Luids"></param>
        /// <returns></returns>
        public int GetDelte(string Luids)
        {
            // Luids is a comma-separated id list placed inside IN, e.g. 3,7 deletes two rows;
            // returns the affected count.
            string sql = string.Format(@"delete from lt_Suppliers where Luid in ({0})", Luids);
            return warehouseBase.GetDelete(sql);
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public List<MSuppliers> GetInfos()
        {
            // Only Luid and Lname are selected, enough for an id-and-name data source.
            string sql = "select Luid,Lname from lt_Suppliers";
            List<MSuppliers> mSuppliers = warehouseBase.FindList(sql);
            return mSuppliers;
        }
    }
}
