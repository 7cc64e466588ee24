/*
 * Template engine token kinds: code, eval and text.
 */
using System.CodeDom.Compiler;

namespace XLua.TemplateEngine
{
    public enum TokenType { Code, Eval, Text }
}
