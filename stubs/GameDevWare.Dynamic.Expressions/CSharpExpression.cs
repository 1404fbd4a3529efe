// 替代品：代替 GameDevWare.Dynamic.Expressions（Unity 资源商店的表达式库，没有包源提供）。
// 只有脚本调用的成员：ITypeResolver 与 CSharpExpression.Evaluate<T>，计算交给 DynamicExpresso。
using DynamicExpresso;

namespace GameDevWare.Dynamic.Expressions
{
    /// <summary>
    /// 类型解析器（脚本只传 null）
    /// </summary>
    public interface ITypeResolver
    {
    }
}

namespace GameDevWare.Dynamic.Expressions.CSharp
{
    /// <summary>
    /// 按 C# 的规则计算表达式文本
    /// </summary>
    public static class CSharpExpression
    {
        public static T Evaluate<T>(string expression, ITypeResolver typeResolver = null)
        {
            return new Interpreter().Eval<T>(expression);
        }
    }
}
