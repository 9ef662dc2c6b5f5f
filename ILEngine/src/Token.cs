/*
 * Holds one scanned unit for the translator: a kind from TokenType plus the matched text. A new
 * Token starts as CONTENT with empty text, and ToString gives "KIND|text".
 */
using System;

namespace EvleRen.ILEngine
{
    enum TokenType
    {
        CONTENT, ASS, ID, SYSID, STRING, SPLIT, NUM, ADD, JIAN, LEFTBRA, RIGHTBAR,
        IN_BRACKET, IN_BRACKETAUTO, OUT_BRACKET, OUT_BRACKETAUTO, COMMENT, COMMA,
        FOREACH, WHEN, IF, END, CASE, OTHERWISE, FUNCTION, CALL, DEFINE, VARIABLE, CONST, INCLUDE
    }
    class Token
    {
        public TokenType Type;
        public String Segment = string.Empty;
        public Token()
        {
        }
        public override string ToString()
        {
            return Type.ToString() + "|" + Segment;
        }
    }
}
