/*
 * Token kinds: left bracket, right bracket, And, Or and Exp.
 */
namespace VALRELIO.Auth.Biz.Entities
{
    enum LogicOP 
    { 
        LeftBracket, 
        RightBracket, 
        And, 
        Or, 
        Exp 
    }
}
