/*
 * Holds one organisation node for inheritance mapping: its type, ID, full code and parent ID.
 * OguMapItemList matches nodes by full-code prefix and finds parents through ParentID.
 */
using VALRELIO.Auth.Biz.Entities;


namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// 权限继承的映射对象.
    /// </summary>
    internal class OguMapItem
    {
        public OguType OguType
        {
            get;
            set;
        }

        public long OguID
        {
            get;
            set;
        }

        public string OguFullCode
        {
            get;
            set;
        }

        internal long ParentID
        {
            get;
            set;
        }
    }
}
