using System;
namespace VALRELIO.Auth.Biz.Entities
{
    /// <summary>
    /// Values are distinct bits (FuncGroup aside: Function | Group), so a mask can hold several option types at once.
    /// </summary>
    [Flags]
    public enum OptType
    {
        Function = 0x00000001, //功能项
        Group = 0x00000002, //功能组
        VirtualGrp=0x00000004,//虚拟结点
        Module = 0x00000008,//模块
		FnTemplate=0x00000010,//功能权限模版。
        FuncGroup = Function | Group,//含功能的功能组（FnGroup.GroupType != 0）：请求功能或功能组的掩码都带出它
    }
}
