/*
 * Creates, updates, deletes and reads lt_Positions rows, and builds the paged room list. GetSave
 * chooses update or insert from Luid. The paged GetInfo counts the matching rows for the pager,
 * loads one page, and turns each entity into a DataTable row by reflection before handing it to
 * ListviewitemPage. The other lookups return entity lists or a single entity, using SQL built
 * directly from their arguments.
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
    public class DLLPositions
    {
        private readonly WarehouseBase<MPositions> warehouseBase = new WarehouseBase<MPositions>("lt_Positions");

        /// <summary>
        /// 存储
        /// </summary>
        /// <param name="mPositions"></param>
        public int GetSave(MPositions mPositions,out string msg)
        {
            // Stays 0 when the save throws; msg then carries the exception text instead of a
            // success message.
            int status = 0;
            try
            {
                // A Luid of 0 means a new row; any other value updates the existing row with that
                // id.
                if (mPositions.Luid != 0)
                {
                    status = warehouseBase.GetUpdate(mPositions,false);
                    msg = "修改成功！";
                }
                else
                {
                    status = warehouseBase.GetInsert(mPositions);
                    msg = "新增成功！";
                }
            }
            catch(Exception ex)
            {
                msg = ex.Message;
            }
            return status;
        }
        /// <summary>
        /// 获取库位信息
        /// </summary>
        public ListviewitemPage GetInfo(string where, ListviewitemPage listviewitemPage, ListviewitemPageUpdate listviewitemPageUpdate)
        {
            // This local WarehouseBase of MPositionsWarehouse hides the field, so FindList maps
            // the joined columns, such as LCname, into that richer type.
            WarehouseBase<MPositionsWarehouse> warehouseBase = new WarehouseBase<MPositionsWarehouse>("lt_Positions");
            string Sql = $@"select count(u1.Luid)
                            from lt_Positions u1
                            LEFT JOIN lt_cargoarea u2 on u1.LCuid = u2.Luid  
                            where 1=1 {where}";
            // The count uses the same joins and filter as the page query, so nMax is the total
            // across all pages. The where text must start with AND or be empty.
            listviewitemPage.nMax = Convert.ToInt32(warehouseBase.GetScalar(Sql));
            Sql = @"select u1.Luid,u1.Lname,u1.Lno,u1.Lprincipal,u1.LrnCount,u1.LCuid,u2.Lname as LCname,u1.Lremark,u1.LEnabled
                            from lt_Positions u1
                            LEFT JOIN lt_cargoarea u2 on u1.LCuid = u2.Luid  
                            where 1=1 ";
            if (where != "") Sql += where;
            // LIMIT offset,count: nCurrent is a row offset. For example, nCurrent 20 with pageSize
            // 10 returns rows 21 to 30 of the filtered set.
            Sql += $" limit {listviewitemPage.nCurrent},{listviewitemPage.pageSize}";
            List<MPositionsWarehouse> mWarehouses = warehouseBase.FindList(Sql);

            // Row values are added by position from the entity's properties, so
            // MPositionsWarehouse's property count and order must match these eight captions.
            // Rows.Add throws if it gets more values than there are columns.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("序号");
            dataTable.Columns.Add("房间名称");
            dataTable.Columns.Add("房间编号");
            dataTable.Columns.Add("负责人");
            dataTable.Columns.Add("房间类型");
            dataTable.Columns.Add("所属园区");
            dataTable.Columns.Add("备注");
            dataTable.Columns.Add("是否启用");
            for (int i = 0; i < mWarehouses.Count; i++)
            {
                //获取对象的PropertyInfo集合，属性集合 
                PropertyInfo[] property = mWarehouses[i].GetType().GetProperties();
                object[] val = new object[property.Length];
                for (int j = 0; j < property.Length; j++)
                {
                    // Booleans are shown as 是 or 否 rather than True or False; every other property
                    // goes in as its raw value.
                    if (property[j].PropertyType.Name == "Boolean")
                    {
                        bool s = Convert.ToBoolean(property[j].GetValue(mWarehouses[i], null));
                        val[j] = s ? "是" : "否";
                    }
                    else
                    {
                        val[j] = property[j].GetValue(mWarehouses[i], null);
                    }
                }
                dataTable.Rows.Add(val);
            }
            listviewitemPage.dataTable = dataTable;
            listviewitemPage.listviewitemPageUpdate = listviewitemPageUpdate;
            listviewitemPage.LoadData(1);
            return listviewitemPage;
        }
        /// <summary>
        /// 获取库位信息
        /// </summary>
        /// <returns></returns>
        public List<MPositions> GetWarehouseHW(int Luid,bool blg)
        {
            // A position belongs to a warehouse through LWuid. When blg is true, only enabled
            // positions (LEnabled = 1) are kept.
            string Sql = $@"select u1.* from  lt_positions  u1
                           LEFT JOIN lt_warehouse u2 on u1.LWuid = u2.Luid
                           where u2.Luid = {Luid}";
            if (blg)
                Sql = $@"select u1.* from  lt_positions  u1
                           LEFT JOIN lt_warehouse u2 on u1.LWuid = u2.Luid
                           where u1.LEnabled = 1 and u2.Luid = {Luid}";
            List<MPositions> mPositions = warehouseBase.FindList(Sql);

            return mPositions;
        }

        /// <summary>
        /// 获取库位信息
        /// </summary>
        /// <returns></returns>
        public MPositions GetInfo(int Luid)
        {
            string Sql = $@"select * from lt_Positions where Luid = {Luid}";
            MPositions mPositions = warehouseBase.GetEntity(Sql);

            return mPositions;
        }

        /// <summary>
        /// 获取货位信息
        /// </summary>
        /// <returns></returns>
        public List<MCargoareaPositions> GetWarehouseHW(int LCuid)
        {
            // Reads the v_positions view filtered by cargo area LCuid. This overload differs from
            // the (int, bool) one only by its parameter count.
            WarehouseBase<MCargoareaPositions> warehouseBase_View = new WarehouseBase<MCargoareaPositions>("v_positions");
            string Sql = $@"select * from v_positions where LCuid = {LCuid}";
            List<MCargoareaPositions> mCargoareaPositions = warehouseBase_View.FindList(Sql);

            return mCargoareaPositions;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Luids">Luid可删除多个</param>
        /// <returns></returns>
        public int GetDelte(string Luids)
        {
            // Luids is a comma-separated id list placed straight into IN; for example, "3,7"
            // deletes rows 3 and 7. The return value is whatever GetDelete reports.
            string Sql = $"delete from lt_Positions where Luid in ({Luids})";

            return warehouseBase.GetDelete(Sql);
        }
    }
}
