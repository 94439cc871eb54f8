/*
 * Maintains the product category tree in lt_classification. Each row's Lcuid holds its parent's
 * Luid, and 0 marks a top-level category. The tree view is filled step by step:
 * GetClassifications(TreeView) puts top-level categories under a root node named 0, and GetFillTV
 * or Getdata replace the selected node's children with rows whose Lcuid equals the given id. Node
 * keys are category Luids as text, which callers pass back as Lcuid. All members share one
 * WarehouseBase, and the Fuids field collects ids across GetMcFuid calls.
 */
using zenrara.DAL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zenrara.DLL
{
    public class ClassificationComm
    {
        /// <summary>
        /// Holds comma-terminated ids appended by GetMcFuid. This class never clears it, so a
        /// caller must reset it before starting a new walk.
        /// </summary>
        public string Fuids = string.Empty;
        private readonly WarehouseBase<MClassification> warehouseBase = new WarehouseBase<MClassification>("lt_classification");
        public TreeView GetClassifications(TreeView _tv)
        {
            try
            {
                _tv.Nodes.Clear();
                List<MClassification> listResult = GetClassifications(0);
                TreeNode parentNode = new TreeNode
                {
                    Text = "商品分类列表",
                    Name = "0"
                };
                for (int i = 0; i < listResult.Count; i++)
                {
                    parentNode.Nodes.Add(listResult[i].Luid.ToString(), listResult[i].Lname);
                }
                _tv.Nodes.Add(parentNode);
                _tv.ExpandAll();
            }
            catch (Exception ex)
            {
                // Only the message is carried over; the original exception type and stack are
                // dropped.
                throw new ApplicationException(ex.Message);
            }
            return _tv;
        }
        /// <summary>
        /// 填充树分类
        /// </summary>
        /// <param name="_tv"></param>
        /// <param name="Lcuid"></param>
        /// <returns></returns>
        public TreeView GetFillTV(TreeView _tv, string Lcuid)
        {
            List<MClassification> listResult = GetClassifications(Convert.ToInt32(Lcuid));

            // A selected node is required, because SelectedNode is dereferenced without a check.
            _tv.SelectedNode.Nodes.Clear();
            for (int i = 0; i < listResult.Count; i++)
            {
                _tv.SelectedNode.Nodes.Add(listResult[i].Luid.ToString(), listResult[i].Lname);
            }
            _tv.ExpandAll();
            return _tv;
        }
        /// <summary>
        /// 查询分类
        /// </summary>
        /// <param name="Lcuid"></param>
        /// <returns></returns>
        private List<MClassification> GetClassifications(int Lcuid)
        {
            string sql = "select * from lt_classification where Lcuid = " + Lcuid;
            List<MClassification> mClassifications = warehouseBase.FindList(sql);
            return mClassifications;
        }
        public List<MClassification> GetClassificationss(int Luid)
        {
            string sql = "select * from lt_classification where Luid = " + Luid;
            List<MClassification> mClassifications = warehouseBase.FindList(sql);
            return mClassifications;
        }
        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="mClassification"></param>
        /// <returns></returns>
        public int GetSave(MClassification mClassification, out string msg)
        {
            int res = 0;
            try
            {
                // Luid 0 means a new category. If the store call throws, res stays 0 and msg
                // carries the exception text.
                if (mClassification.Luid != 0)
                {
                    res = warehouseBase.GetUpdate(mClassification, false);
                    msg = "修改成功！";
                }
                else
                {
                    res = warehouseBase.GetInsert(mClassification);
                    msg = "新增成功！";
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
            }
            return res;
        }
        public int GetDelte(MClassification mClassification)
        {
            // Removes the category and the rows whose parent it is, one level only; rows below
            // those children keep their Lcuid.
            string sql = "delete from lt_classification where Luid = " + mClassification.Luid + " or Lcuid = " + mClassification.Luid;
            return warehouseBase.GetDelete(sql);
        }
        public TreeView Getdata(TreeView _tv, string Lcuid)
        {
            List<MClassification> listResult = GetClassifications(Convert.ToInt32(Lcuid));
            _tv.SelectedNode.Nodes.Clear();
            for (int i = 0; i < listResult.Count; i++)
            {
                _tv.SelectedNode.Nodes.Add(listResult[i].Luid.ToString(), listResult[i].Lname);
            }
            _tv.ExpandAll();
            return _tv;
        }
        #region 自定义方法
        /// <summary>
        /// 获取商品分类的所有UID
        /// </summary>
        /// <param name="Lcuid"></param>
        /// <returns></returns>
        public string GetMcFuid(string Lcuid)
        {
            List<MClassification> listResult = GetClassifications(Convert.ToInt32(Lcuid));

            // The walk is depth-first: each child's id is appended before its own children. For
            // example, children 5 (which has child 9) and 6 produce 5,9,6, with a trailing comma.
            // A category with no children adds nothing.
            for (int i = 0; i < listResult.Count; i++)
            {
                Fuids = Fuids + listResult[i].Luid.ToString() + ",";
                GetMcFuid(listResult[i].Luid.ToString());
            }
            return Fuids;
        }
        #endregion
    }
}
