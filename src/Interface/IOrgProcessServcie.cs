/*
 * Declares two parallel callback contracts with the same four process methods, over operation
 * rules, resource rules, resource templates and function templates; one exposes an OguType, the
 * other an OptType.
 */
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;

namespace VALRELIO.Auth.Biz.Interface
{
    public interface IOguProcesser
    {
        /// <summary>
        /// 实现了该接口的对象必须处理处理是的功能，资源，response
        /// </summary>
        /// <param name="r"></param>
        void ProcessOp(OptRule r);

        void ProcessRes(ResourceRule r);

        void ProcessResTpl(Template t);

        void ProcessFnTpl(FnTemplate t);

        OguType OguType { get; }

    }

    public interface IOpProcesser
    {
        /// <summary>
        /// 实现了该接口的对象必须处理处理时的功能，资源，response
        /// </summary>
        /// <param name="r"></param>
        void ProcessOp(OptRule r);

        void ProcessRes(ResourceRule r);

        void ProcessResTpl(Template t);

        void ProcessFnTpl(FnTemplate t);

        /// <summary>
        /// This property's type is the only thing that sets this contract apart from IOguProcesser.
        /// </summary>
        OptType OpType { get; }
    }
}
