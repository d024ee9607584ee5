/*
 * Flag values for resource node kinds; as distinct bits, they combine into masks.
 */
using System;
namespace VALRELIO.Auth.Biz.Entities
{
    [Flags]
    public enum ResNodeType
    {
        Resource = 1,
        Module = 2,
        Template = 4,
        Dimension = 8,
    }
}
