/*
 * Provides reflection helpers for combo boxes and lists that hold entity objects. Luid is read as
 * an int property, a combo item is selected by Luid, and any public property is read as text by
 * case-insensitive name.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace zenrara.PubFrom
{
    /// <summary>
    /// 窗体公用：按 Luid 取值、选中下拉项，按字段名取实体的值
    /// </summary>
    public static class FrmComm
    {
        public static int GetLuid(object item)
        {
            return item == null ? 0 : (int)item.GetType().GetProperty("Luid").GetValue(item, null);
        }

        public static void SelectLuid(ComboBox cbo, int Luid)
        {
            // Starts with no selection, so the selection stays cleared if nothing matches. If
            // several items match, the last one wins.
            cbo.SelectedIndex = -1;
            foreach (object item in cbo.Items)
            {
                if (GetLuid(item) == Luid)
                    cbo.SelectedItem = item;
            }
        }

        public static string GetVal(object item, string name)
        {
            PropertyInfo p = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return p == null ? "" : Convert.ToString(p.GetValue(item, null));
        }
    }
}
