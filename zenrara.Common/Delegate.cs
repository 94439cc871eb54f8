/*
 * Declares callback signatures: three take no arguments and return nothing, and one takes a
 * string.
 */
namespace zenrara.Common
{
    public delegate void ListviewitemPageUpdate();
    public delegate void LvPage_Btn_MouseDoubleClick();
    //更新DatagridView集合
    public delegate void DatagridviewPagerUpdate();
    public delegate void DatagridShow_UpdateSel(string where);
}
