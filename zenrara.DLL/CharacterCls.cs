/*
 * Role maintenance for WinForms screens: lists right names into a grid, builds a tree of roles,
 * reads one role's stored flags back into the grid, and saves or deletes roles in
 * lt_User_Character. Saving stores the role row first and then rewrites all of its
 * lt_User_Character_Sub rows in one batch. GetNames fills the grid rows and GetFillGX then writes
 * flags into those rows by index, so they must run in that order on the same grid.
 */
using DevComponents.DotNetBar.Controls;
using zenrara.DAL;
using zenrara.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class CharacterCls
    {
        /// <summary>
        /// 权限名称
        /// </summary>
        /// <param name="dataGridViewX1"></param>
        /// <returns></returns>
        public DataGridViewX GetNames(DataGridViewX dataGridViewX1)
        {
            WarehouseBase<CharacterNames> db = new WarehouseBase<CharacterNames>("lt_User_Character_Names");
            List<CharacterNames> listResult = db.FindList("select Luid,Lnames from lt_User_Character_Names");

            // AutoGenerateColumns is off, so the grid's predefined columns must carry
            // DataPropertyName values matching Luid and Lnames, or they stay empty.
            dataGridViewX1.AutoGenerateColumns = false;
            dataGridViewX1.DataSource = listResult;
            return dataGridViewX1;
        }
        /// <summary>
        /// 角色保存
        /// </summary>
        /// <param name="name"></param>
        /// <param name="des"></param>
        /// <param name="status"></param>
        /// <param name="uid"></param>
        /// <param name="rights"></param>
        /// <returns></returns>
        public int GetSave(string name, string des, bool status, int uid, List<CharacterRights> rights)
        {
            WarehouseBase<Characters> db = new WarehouseBase<Characters>("lt_User_Character");

            int back = 0;
            Characters characters = new Characters()
            {
                Lname = name,
                LDescription = des,
                LEnabled = status,
                Luid = uid
            };
            // A nonzero uid updates an existing role; zero inserts a new one.
            if (characters.Luid != 0)
            {
                back = db.GetUpdate(characters, false);
            }
            else
            {
                back = db.GetInsert(characters);
            }
            if (back > 0)
            {
                // The role is read back by name to learn its Luid, because a fresh insert does not
                // return the id here. The name must therefore single out the intended row.
                string fsql = string.Format("select * from lt_User_Character where Lname = '{0}'", AppCommon.EscapeSql(name));
                Characters saved = db.GetEntity(fsql);
                List<string> lstSql = new List<string>();
                // Rights are replaced rather than merged. The delete runs first in the same batch,
                // followed by one insert per entry in rights, so an empty list leaves the role
                // with no rights rows.
                lstSql.Add("delete from lt_User_Character_Sub where Lcuid = " + saved.Luid);
                for (int i = 0; i < rights.Count; i++)
                {
                    // This is a positional insert: the role id, the quoted Lcuid of the right,
                    // then the six flags. Bool values format as True or False, which MySQL reads
                    // as boolean literals.
                    string sql = string.Format("insert into lt_User_Character_Sub values ({0},'{1}',{2},{3},{4},{5},{6},{7})",
                        saved.Luid, rights[i].Lcuid, rights[i].Lqx_in, rights[i].Lqx_up, rights[i].Lqx_de, rights[i].Lqx_cx, rights[i].Lqx_sh, rights[i].Lqx_fsh);
                    lstSql.Add(sql);
                }
                db.SetExecuteSqlTransaction(lstSql);
                // back is forced to 1 once the batch is issued. Callers therefore see 1 for a
                // saved role and 0 when the role row itself was not written.
                back = 1;
            }
            return back;
        }
        /// <summary>
        /// 获取权限分类
        /// </summary>
        /// <param name="treeView1"></param>
        /// <returns></returns>
        public TreeView GetCharacterS(TreeView treeView1)
        {
            WarehouseBase<Characters> db = new WarehouseBase<Characters>("lt_User_Character");
            treeView1.Nodes.Clear();
            List<Characters> listResult = db.FindList("select * from lt_User_Character");
            TreeNode parentNode = new TreeNode
            {
                Text = "角色管理",
                Name = "0"
            };
            for (int i = 0; i < listResult.Count; i++)
            {
                // The node key packs id, name, enabled flag and description separated by commas,
                // for example 3,Admin,True,All rights. Splitting it gives exactly four parts only
                // when the name and description contain no commas. The node text shows just the
                // name.
                string name = listResult[i].Luid + "," + listResult[i].Lname + "," + listResult[i].LEnabled + "," + listResult[i].LDescription;
                parentNode.Nodes.Add(name, listResult[i].Lname);
            }
            treeView1.Nodes.Add(parentNode);
            treeView1.ExpandAll();
            return treeView1;
        }
        /// <summary>
        /// 填充权限分类
        /// </summary>
        /// <param name="Fuid"></param>
        /// <param name="dataGridViewX1"></param>
        /// <returns></returns>
        public DataGridViewX GetFillGX(string Fuid, DataGridViewX dataGridViewX1)
        {
            WarehouseBase<MCharacterName> db = new WarehouseBase<MCharacterName>("lt_User_Character_Names");
            string sql = string.Format(@"select u1.LnameUid,u2.Lnames,u1.Lqx_in,u1.Lqx_up,u1.Lqx_de,u1.Lqx_cx,u1.Lqx_sh,u1.Lqx_fsh 
                                            from lt_User_Character_Sub u1
                                            left join lt_User_Character_Names u2 on u1.LnameUid = u2.Luid
                                            where u1.Lcuid =  " + System.Convert.ToInt32(Fuid));
            List<MCharacterName> listResult = db.FindList(sql);
            // Rows are written by position, so the grid must already hold at least as many rows as
            // there are results, in the order the query returns them. Cells 2 to 7 receive the six
            // flags.
            for (int i = 0; i < listResult.Count; i++)
            {
                dataGridViewX1.Rows[i].Cells[2].Value = listResult[i].Lqx_in;
                dataGridViewX1.Rows[i].Cells[3].Value = listResult[i].Lqx_up;
                dataGridViewX1.Rows[i].Cells[4].Value = listResult[i].Lqx_de;
                dataGridViewX1.Rows[i].Cells[5].Value = listResult[i].Lqx_cx;
                dataGridViewX1.Rows[i].Cells[6].Value = listResult[i].Lqx_sh;
                dataGridViewX1.Rows[i].Cells[7].Value = listResult[i].Lqx_fsh;
            }
            return dataGridViewX1;
        }
        /// <summary>
        /// 填充角色类型combox
        /// </summary>
        /// <param name="cb1"></param>
        /// <returns></returns>
        public ComboBox GetCharacterName(ComboBox cb1)
        {
            WarehouseBase<Characters> db = new WarehouseBase<Characters>("lt_User_Character");
            List<Characters> listResult = db.FindList("select Luid,Lname from lt_User_Character");
            cb1.DataSource = listResult;
            cb1.ValueMember = "Luid";
            cb1.DisplayMember = "lname";
            return cb1;
        }
        /// <summary>
        /// 查询角色类型
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public Characters GetCharacterName(int Luid)
        {
            WarehouseBase<Characters> db = new WarehouseBase<Characters>("lt_User_Character");
            return db.GetEntity("select * from lt_User_Character where Luid = " + Luid);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="Luid"></param>
        /// <returns></returns>
        public int DeleteCharacter(int Luid)
        {
            WarehouseBase<CharacterNames> db = new WarehouseBase<CharacterNames>("lt_User_Character");
            // Only the role row is removed; this statement leaves its lt_User_Character_Sub rows
            // in place.
            string sql = "delete from lt_User_Character where Luid = " + Luid;
            return db.GetDelete(sql);
        }
    }
}
