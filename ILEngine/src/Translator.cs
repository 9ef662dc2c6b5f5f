/*
 * Compiles a template text with {% %} tags into the text of an XSLT 1.0 stylesheet whose output
 * method is text. Tranfile runs a state machine over a read position shared by all methods.
 * GetOutToken separates literal text from tag openers. GetInToken scans the words, numbers,
 * strings and closers inside a tag, and GetStringToken joins those into one expression that stops
 * at a bracket or closer. Literal text becomes CDATA and tag keywords become XSLT elements, while
 * block tags are pushed on errStack and checked against their end tags. After Tranfile returns,
 * XsltString holds the stylesheet and OutString a token trace.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace EvleRen.ILEngine
{
    /// <summary>
    /// All scanning state lives in fields that every method shares, so one instance can run only
    /// one Tranfile at a time.
    /// </summary>
    public class Translator
    {
        /// <summary>
        /// '\0' marks the end for every scanner: getChar returns it at Length and Peek finds it in
        /// the padding. A '\0' inside the source therefore ends scanning at that point as well.
        /// </summary>
        const char ENDCHAR = '\0';
        /// <summary>
        /// The source followed by three padding characters (see Tranfile).
        /// </summary>
        string thesource;
        /// <summary>
        /// Set once the root template's closing tag has been written, either by the first function
        /// tag or at the end of Tranfile, so that it is written only once.
        /// </summary>
        bool callend = false;
        /// <summary>
        /// Length of the source without its padding; getChar returns ENDCHAR when the position
        /// reaches it.
        /// </summary>
        int Length = 0;
        int index = 0;
        int SysState = 0;
        /// <summary>
        /// Line number for error messages, starting at 1. getChar raises it on every '\n' it reads
        /// and Back() lowers it.
        /// </summary>
        int errline = 1;
        int errcol = -1;
        /// <summary>
        /// Scratch buffer for the text of the token being scanned. GetOutToken and GetInToken both
        /// use it and clear it when they start.
        /// </summary>
        StringBuilder sbtemp = new StringBuilder();
        /// <summary>
        /// Human-readable trace of the tokens and the markup emitted, returned by OutString.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// The stylesheet under construction, returned by XsltString.
        /// </summary>
        StringBuilder sbout = new StringBuilder();
        /// <summary>
        /// Short mismatch messages, appended just before an end tag throws.
        /// </summary>
        StringBuilder sError = new StringBuilder();
        /// <summary>
        /// Opened block tags (foreach, if, when, case, otherwise, function). Each end tag pops one,
        /// and that one must carry the same keyword.
        /// </summary>
        Stack<Token> errStack = new Stack<Token>();
        Token temp = null;
        /// <summary>
        /// Maps names from define tags to their text; GetInToken replaces a word that matches a
        /// name with its text. Each Tranfile clears it.
        /// </summary>
        Dictionary<string, string> dicKeys = new Dictionary<string, string>();
        //系统预留的参数字典
        Dictionary<string, string> dicParas = new Dictionary<string, string>();

        /// <summary>
        /// Registers a name that an '=' tag writes verbatim in place of a value-of. Dictionary.Add
        /// throws ArgumentException on a key registered twice. These entries survive across
        /// Tranfile calls.
        /// </summary>
        public void SetSystemDefine(string key, string value)
        {
            dicParas.Add(key, value);
        }

        /// <summary>
        /// Returns the token trace, not the stylesheet.
        /// </summary>
        public string OutString { get { return sb.ToString(); } }

        public string XsltString { get { return sbout.ToString(); } }

        public string ErrString { get { return sError.ToString(); } }

        /// <summary>
        /// Example: "Hi {%%=name%%}\n!" produces &lt;![CDATA[Hi]]&gt;, because {%% trims the space
        /// before it. Next comes &lt;xsl:value-of select="name"/&gt;, then %%} skips the newline,
        /// and &lt;![CDATA[!]]&gt; is written after the loop, all inside the root template. Syntax
        /// errors throw Exception with the line number.
        /// </summary>
        public void Tranfile(string source)
        {
            sb.Remove(0, sb.Length);
            // Each call starts afresh: read position, line count, stylesheet, errors, defines,
            // open blocks and the root template's close flag. Only SetSystemDefine's names stay.
            sbout.Remove(0, sbout.Length);
            sError.Remove(0, sError.Length);
            dicKeys.Clear();
            errStack.Clear();
            iCurr = -1;
            errline = 1;
            callend = false;
            // The terminator and two padding characters let Peek() and Peek(2) look past the last
            // source character without an index error.
            thesource = source + ENDCHAR + "\0@";
            Length = source.Length;

            Token tokenKeep;
            Token token = new Token();
            Token tokenContent;
            // Counts passes through the loop, where each pass handles one text run or one step of
            // a tag. The 1002nd pass throws, which caps how long a template can be.
            int error = 0;
            // States: 0 between tags, 1 text waiting for its opener, 2 keyword after an opener, 21
            // and 211 expecting the closer, 227–229 reserved variables after '='.
            int SysState = 0;
            StringBuilder sbcontent = new StringBuilder();
            //输出文件头部
            Output(1);
            //进入根目录编译
            Output("<xsl:template match=\"/\">\r\n");

            // Peek does not move the position; the loop stops once the next character is the
            // terminator.
            while (Peek() != ENDCHAR)
            {
                if (error++ > 1000)
                {
                    throw new Exception("文本太长,超出处理限度");
                }
                switch (SysState)
                {
                    // Reads either a run of literal text or a tag opener. Text is kept in token
                    // until the opener after it shows whether its trailing whitespace is trimmed.
                    case 0://正常状态
                        tokenKeep = GetOutToken();
                        TrackOutToken(tokenKeep);
                        if (tokenKeep.Type == TokenType.CONTENT ||
                            tokenKeep.Type == TokenType.IN_BRACKET ||
                            tokenKeep.Type == TokenType.IN_BRACKETAUTO)
                        {
                            if (tokenKeep.Type == TokenType.CONTENT)
                            {
                                token = tokenKeep;
                                SysState = 1;//内容同时开始
                            }
                            else if (tokenKeep.Type == TokenType.IN_BRACKET)
                            {
                                SysState = 2;//遇到内部
                            }
                            else if (tokenKeep.Type == TokenType.IN_BRACKETAUTO)
                            {//{%%} 自动过滤注释头和尾
                                SysState = 2;//遇到内部
                            }
                        }
                        break;
                    // Text can only be followed by an opener. {% writes the text unchanged, and
                    // {%% drops its trailing spaces, tabs and line breaks.
                    case 1:
                        tokenKeep = GetOutToken();
                        if (tokenKeep.Type == TokenType.IN_BRACKET)
                        {//纯
                            OutputCDATA(token);
                            SysState = 2;
                        }
                        else if (tokenKeep.Type == TokenType.IN_BRACKETAUTO)
                        {//自动清除首尾
                            OutputCDATAEmpty(token);
                            SysState = 2;
                        }
                        else
                        {
                            throw new Exception("{%应该输入{%！行数:" + errline.ToString() + " 列数:" + errcol.ToString());
                        }
                        TrackOutToken(tokenKeep);
                        SysState = 2;
                        break;
                    case 2:
                        // The keyword right after the opener chooses the tag. Each branch reads
                        // its operands and then moves to 21 or 211 to read the closer.
                        token = GetInToken();
                        TrackOutToken(token);
                        switch (token.Type)
                        {
                            // {%define name text%}: the name is a single GetInToken word and the
                            // text a joined expression. Dictionary.Add throws if one run defines a
                            // name twice. The push and pop leave errStack as it was.
                            case TokenType.DEFINE: errStack.Push(token);
                                token = GetInToken();
                                tokenContent = GetStringToken();
                                dicKeys.Add(token.Segment, tokenContent.Segment);
                                errStack.Pop();
                                SysState = 21;
                                break;
                            // {%include path%}: the path is a joined expression written as an
                            // href.
                            case TokenType.INCLUDE:
                                tokenContent = GetStringToken();
                                OutTokenInclude(tokenContent);
                                SysState = 21;
                                break;
                            // {%-- text %}: the comment scan has stopped just before the closer,
                            // and state 21 reads it.
                            case TokenType.COMMENT:
                                SysState = 21;
                                break;
                            // {%=expr%}: the joined expression selects a reserved variable
                            // ($count, $pos, $split), a system define or a plain value-of. The
                            // comparison is exact, so "$count" followed by anything other than a
                            // bracket or closer does not match.
                            case TokenType.ASS:
                                token = GetStringToken();
                                switch (token.Segment)
                                {
                                    case "$count": SysState = 229; break;
                                    case "$pos": SysState = 228; break;
                                    case "$split": SysState = 227; break;
                                    default:
                                        // A name given to SetSystemDefine is replaced by its
                                        // registered value, which is written without wrapping.
                                        if (dicParas.ContainsKey(token.Segment))
                                        {
                                            token.Segment = dicParas[token.Segment];
                                            OutTokenAssSystem(token);
                                        }
                                        else OutTokenAss(token);
                                        SysState = 21;
                                        break;
                                }
                                break;
                            // {%foreach path%} opens xsl:for-each; {%end foreach%} closes it.
                            case TokenType.FOREACH:
                                errStack.Push(token);
                                token = GetStringToken();
                                OutTokenForeach(token);
                                SysState = 21;
                                break;
                            // {%if test%} opens xsl:if; {%end if%} closes it.
                            case TokenType.IF:
                                errStack.Push(token);
                                token = GetStringToken();
                                OutTokenIFAss(token);
                                SysState = 21;
                                break;
                            // {%end keyword%}: the close tag is written first, then the popped
                            // opener must have the same keyword or an exception is thrown. An
                            // empty stack makes Pop throw InvalidOperationException. End tags of
                            // function, case and otherwise continue in 211, so whitespace after
                            // their closer is always skipped.
                            case TokenType.END:
                                token = GetInToken();
                                OutTokenEnd(token);
                                if (token.Type == TokenType.FUNCTION || token.Type == TokenType.CASE || token.Type == TokenType.OTHERWISE)
                                {
                                    temp = errStack.Pop();
                                    if (!temp.Type.Equals(token.Type))
                                    {
                                        sError.Append("期待类型" + token.Type.ToString());
                                        throw new Exception("{%期待类型" + token.Type.ToString() + "！行数:" + errline.ToString() + " 列数:" + errcol.ToString());
                                    }
                                    SysState = 211;
                                }
                                else
                                {
                                    temp = errStack.Pop();
                                    if (!temp.Type.Equals(token.Type))
                                    {
                                        sError.Append("期待类型" + temp.Type.ToString());
                                        throw new Exception("类型不匹配" + temp.Segment + "和" + token.Segment + "！行数:" + errline.ToString() + " 列数:" + errcol.ToString());
                                    }
                                    SysState = 21;
                                }
                                break;
                            // {%call name(path)%} becomes apply-templates, with path as select and
                            // name as mode. Tokens are read at both bracket positions, and the
                            // path ends at the ')'.
                            case TokenType.CALL:
                                token = GetInToken();
                                tokenKeep = GetInToken();
                                tokenKeep.Type.Equals(TokenType.LEFTBRA);
                                tokenKeep = GetStringToken();
                                tokenContent = GetInToken();
                                tokenContent.Type.Equals(TokenType.RIGHTBAR);
                                OutTokenCallFunction(token, tokenKeep);
                                SysState = 21;
                                break;
                            // {%case test%} becomes xsl:when, which belongs inside a when block.
                            case TokenType.CASE:
                                errStack.Push(token);
                                tokenKeep = GetStringToken();
                                OutTokenCaseFunction(tokenKeep);
                                SysState = 21;
                                break;
                            // {%otherwise%} becomes xsl:otherwise; {%end otherwise%} closes it.
                            case TokenType.OTHERWISE:
                                errStack.Push(token);
                                OutTokenOtherWiseFunction();
                                SysState = 21;
                                break;
                            // {%when%} opens xsl:choose. Moving to 211 skips the whitespace after
                            // its closer, so none is written as CDATA ahead of the first case.
                            case TokenType.WHEN:
                                errStack.Push(token);
                                OutTokenWHENFunction();
                                SysState = 211;
                                break;
                            // {%function mode(match)%}: the root template is closed first, which
                            // is why root content has to come before the first function. Then a
                            // template with this match and mode is opened, and {%end function%}
                            // closes it.
                            case TokenType.FUNCTION:
                                errStack.Push(token);
                                token = GetInToken();
                                tokenKeep = GetInToken();
                                tokenKeep.Type.Equals(TokenType.LEFTBRA);
                                tokenKeep = GetStringToken();
                                tokenContent = GetInToken();//读入)
                                OutTokenEndMain();
                                OutTokenFunction(token, tokenKeep);
                                SysState = 21;
                                break;
                            // {%var name expr%}: the name is one word, cut at the first character
                            // that is not a letter, digit or CJK. Everything after it up to the
                            // closer is the select expression.
                            case TokenType.VARIABLE:
                                token = GetInToken();
                                tokenKeep = GetStringToken();
                                OutTokenVARIABLE(token, tokenKeep);
                                SysState = 21;
                                break;
                            // {%const name text%}: the text is stored as the CDATA content of an
                            // xsl:variable, not as an expression.
                            case TokenType.CONST:
                                token = GetInToken();
                                tokenKeep = GetStringToken();
                                OutTokenconstVARIABLE(token, tokenKeep);
                                SysState = 21;
                                break;
                            // This also covers an empty tag such as {% %}, whose first token is
                            // the closer.
                            default:
                                throw new System.Exception("类型不详 " + token.Type.ToString() + "！行数:" + errline.ToString() + " 列数:" + errcol.ToString());
                        }
                        // Applies only when the last token read in the tag is itself a closer.
                        if (token.Type == TokenType.OUT_BRACKET)
                        {
                            SysState = 0;
                        }
                        else if (token.Type == TokenType.OUT_BRACKETAUTO)
                        {
                            SysState = 0;
                        }
                        break;
                    // Expects the closer. %%} also skips the whitespace after it, so the next text
                    // starts at a non-space character.
                    case 21://读到末尾用%}
                        token = GetInToken();
                        if (token.Type == TokenType.OUT_BRACKET)
                        {
                            TrackOutToken(token);
                        }
                        else if (token.Type == TokenType.OUT_BRACKETAUTO)//出栈
                        {
                            EatEmpty();
                            TrackOutToken(token);
                        }
                        else
                        {
                            throw new System.Exception("期待类型%} ！行数:" + errline.ToString() + " 列数:" + errcol.ToString());
                        }
                        SysState = 0;
                        break;
                    // Skips the whitespace after the closer whichever form it takes.
                    case 211://读到末尾用%} 出栈两次
                        token = GetInToken();
                        if (token.Type == TokenType.OUT_BRACKET)
                        {
                            EatEmpty();
                            TrackOutToken(token);
                        }
                        else if (token.Type == TokenType.OUT_BRACKETAUTO)
                        {
                            EatEmpty();
                            TrackOutToken(token);
                        }
                        else
                            throw new System.Exception("不接受的类型 期待%}");
                        SysState = 0;
                        break;
                        #region 保留变量 操作
                    // {%=$count(path)%}: reads '(', then the path, then ')' before the closer, and
                    // emits value-of count(path).
                    case 229://$count
                        token = GetInToken();
                        token = GetStringToken();
                        OutTokenSysCount(token);
                        token = GetInToken();
                        SysState = 21;
                        break;
                    // The parentheses are optional: {%=$pos%} or {%=$pos()%}. Without '(', the
                    // token read, usually the closer, is stepped back by its text length. Output
                    // is position()-1, counting from zero.
                    case 228://$pos
                        token = GetInToken();
                        if (token.Type == TokenType.LEFTBRA) token = GetInToken();
                        else Back(token);
                        OutTokenSysPos();
                        SysState = 21;
                        break;
                    // {%=$split(",")%}: reads '(', the separator and ')' in turn. The separator is
                    // written between the items of a for-each but not after the last one.
                    case 227://$split
                        token = GetInToken();
                        token = GetStringToken();
                        OutTokenSysSplit(token);
                        token = GetInToken();
                        SysState = 21;
                        break;
                        #endregion
                }
            }

            // Text after the last tag is still pending in state 1, and here it is written without
            // trimming.
            switch (SysState)
            {
                case 1:
                    OutputCDATA(token);
                    break;
                default:
                    break;
            }
            // Closes the root template unless a function tag already did.
            OutTokenEndMain();
            Output("\r\n</xsl:stylesheet>");
        }

        /// <summary>
        /// Moves one character forward without reading it or counting lines; used to pass over a
        /// '%' already seen through Peek.
        /// </summary>
        private void Read()
        {
            iCurr++;
        }
        /// <summary>
        /// Consumes whitespace and leaves the position just before the first non-space character,
        /// which can be the terminator.
        /// </summary>
        private void EatEmpty()
        {
            char currchar;
            for (; ; )
            {
                currchar = getChar();
                if (char.IsWhiteSpace(currchar) || currchar == '\r' || currchar == '\n')
                {
                    continue;
                }
                else
                {
                    Back();//退到有效字符
                    break;
                }
            }
        }

        /// <summary>
        /// Moves n characters forward without counting lines; closers use it to pass over their
        /// remaining '%' and '}'.
        /// </summary>
        private void Read(int n)
        {
            iCurr += n;
        }

        private void Back()
        {
            // A line break stepped back over is counted again when getChar() rereads it.
            if (thesource[iCurr] == '\n') errline--;
            iCurr--;
        }

        /// <summary>
        /// Unreads a token by stepping back its text length, so the next GetInToken returns it
        /// again. GetStringToken uses it on brackets and closers, whose text is exactly the
        /// characters read.
        /// </summary>
        private void Back(Token token)
        {
            iCurr -= token.Segment.Length;
        }

        private char CurrChar
        {
            get
            {
                return thesource[iCurr];
            }
        }
        /// <summary>
        /// Next character, with the position unchanged.
        /// </summary>
        private char Peek()
        {
            return thesource[iCurr + 1];
        }
        private char Peek(int n)
        {
            return thesource[iCurr + n];
        }

        /// <summary>
        /// Scans literal text from the current position. It returns CONTENT with the text up to the
        /// next {%, leaving the position before the '{'. If the text starts at an opener, it
        /// returns IN_BRACKET "{%" or IN_BRACKETAUTO "{%%" with the position on its last '%'. At
        /// the terminator with nothing read, the token keeps type OUT_BRACKET and empty text.
        /// </summary>
        private Token GetOutToken()
        {
            int state = 0;
            char currchar;

            Token token = new Token();
            token.Type = TokenType.OUT_BRACKET;
            currchar = getChar();
            sbtemp.Remove(0, sbtemp.Length);
            while (currchar != ENDCHAR)
            {
                switch (state)
                {
                    case 0://初始
                        // The first character decides: an opener goes to 1, anything else starts a
                        // text run in 2.
                        if (currchar == '{' && Peek() == '%')
                        {
                            state = 1;
                        }
                        else
                        {
                            sbtemp.Append(currchar);
                            state = 2;
                        }
                        break;
                    case 1://获取输入用{%
                        // Read() passes over the '%' that Peek confirmed. A second '%' marks the
                        // form that trims whitespace.
                        Read();//消化掉%
                        if (Peek() == '%')
                        {
                            Read();//消化掉%
                            token.Type = TokenType.IN_BRACKETAUTO;
                            token.Segment = "{%%";
                        }
                        else
                        {
                            token.Type = TokenType.IN_BRACKET;
                            token.Segment = "{%";
                        }
                        return token;
                    // Appends characters until the next "{%" or the terminator.
                    case 2:
                        currchar = getChar();
                        if (currchar == '{' && Peek() == '%')
                        {
                            state = 21;
                        }
                        else
                        {
                            // break leaves only the switch; the while condition then ends the
                            // loop, and the text is returned below.
                            if (currchar == ENDCHAR)
                            {
                                break;
                            }
                            else
                                sbtemp.Append(currchar);
                        }
                        break;
                    case 21:
                        // Stepping back lets the next call read the '{' again and find the opener
                        // in state 0.
                        Back();
                        token.Type = TokenType.CONTENT;
                        token.Segment = sbtemp.ToString();
                        return token;
                }
            }
            // Reached only at the terminator, where the text read so far is returned as content.
            switch (state)
            {
                case 2:
                    token.Type = TokenType.CONTENT;
                    token.Segment = sbtemp.ToString();
                    return token;
            }
            return token;
        }

        /// <summary>
        /// Scans one token inside a tag after skipping whitespace. A word ends at the first
        /// character that is not a letter, digit or CJK, so "a_b" yields "a" and then "_b", and
        /// "[1]" yields NUM "[1" and then NUM "]". Keywords get their own type, and any other word
        /// becomes an ID, replaced by its define text.
        /// </summary>
        private Token GetInToken()
        {
            int state = 0;
            char currchar;
            Token token = new Token();

            currchar = getChar();
            //忽略空格制表等
            while (char.IsWhiteSpace(currchar)) currchar = getChar();

            /*
             * 符号      状态
             *          0
             * 字母     特殊符号   |  1
             * 数字     .\/       |  2
             *          =        |  3
             * *        $        |  4
             *          "        |  602
             * %}       -        |  501
             * %%}      (        |  521
             *  )               |  531
             *  ,               |  541           
             */
            sbtemp.Remove(0, sbtemp.Length);
            while (currchar != ENDCHAR)
            {
                switch (state)
                {
                    #region 普通字符解析
                    case 0:
                        // '$', '.', '\\', '_', '\'' and '@' are tested here before any other
                        // branch, so each of them starts a word, as in "$count" or "@id".
                        if (char.IsLetter(currchar)
                            || (currchar == '\\')
                            || (currchar == '.')
                            || (currchar == '$')
                            || (currchar == '_')
                            || (currchar == '\'') //单引号
                            || (currchar == '@') //地址符
                            || (IsChinese(currchar))
                            )
                        {
                            sbtemp.Append(currchar);
                            state = 1;
                        }
                        else if (char.IsDigit(currchar))
                        {
                            sbtemp.Append(currchar);
                            state = 2;
                        }
                        else if (currchar == '=')
                        {
                            sbtemp.Append(currchar);
                            state = 3;
                        }
                        else if (currchar == '$')
                        {
                            sbtemp.Append(currchar);
                            state = 4;//系统变量开启
                        }
                        else if (currchar == '"')
                        {
                            state = 602;
                        }
                        else if (currchar == '-')
                        {
                            state = 501;
                        }
                        else
                        {
                            switch (currchar)
                            {
                                case '.':
                                case '\\':
                                case '/':
                                    sbtemp.Append(currchar);
                                    state = 1;
                                    break;
                                case '(':
                                    state = 521;
                                    break;
                                case ')':
                                    state = 531;
                                    break;
                                case ',':
                                    state = 541;
                                    break;
                                // '[' and ']' start a number run and are kept in the text, so an
                                // index like [2] is rebuilt once GetStringToken joins the pieces.
                                case '[':
                                case ']':
                                    sbtemp.Append(currchar);
                                    state = 2;
                                    break;
                                default://特殊符号解析
                                    if (currchar == '{' && Peek() == '%')
                                    {//{%嵌套
                                        throw new Exception("{%不能嵌套！行数" + errline);
                                    }
                                    // Closers are recognised through Peek, before their remaining
                                    // characters are consumed; states 91 and 92 consume the rest.
                                    if (currchar == '%' && Peek() == '}')
                                    {
                                        state = 91;
                                    }
                                    else if (currchar == '%' && Peek() == '%' && Peek(2) == '}')
                                    {
                                        state = 92;
                                    }
                                    else
                                        throw new Exception("不可识别的字符 行数" + errline);
                                    break;
                            }
                        }
                        break;
                    #endregion
                    #region 英文符
                    case 1://阅读普通文字
                        // Extends the word while letters, digits or CJK follow.
                        currchar = getChar();
                        if (char.IsDigit(currchar) || char.IsLetter(currchar) || IsChinese(currchar))
                        {
                            sbtemp.Append(currchar);
                            state = 1;
                        }
                        else
                        {
                            // Stepping back makes the character that ended the word the first
                            // character of the next token.
                            Back();
                            state = 11;
                        }
                        break;
                    case 11://结束,确认最终类型
                        // Keywords match only as whole, case-sensitive words. The define text that
                        // replaces a word is not scanned again.
                        token.Segment = sbtemp.ToString();
                        switch (token.Segment)
                        {
                            case "foreach": token.Type = TokenType.FOREACH; break;
                            case "if": token.Type = TokenType.IF; break;
                            case "when": token.Type = TokenType.WHEN; break;
                            case "case": token.Type = TokenType.CASE; break;
                            case "end": token.Type = TokenType.END; break;
                            case "define": token.Type = TokenType.DEFINE; break;
                            case "function": token.Type = TokenType.FUNCTION; break;
                            case "call": token.Type = TokenType.CALL; break;
                            case "variable":
                            case "var":
                                token.Type = TokenType.VARIABLE; break;
                            case "otherwise": token.Type = TokenType.OTHERWISE; break;
                            case "const": token.Type = TokenType.CONST; break;
                            case "include": token.Type = TokenType.INCLUDE; break;
                            default:
                                token.Type = TokenType.ID;
                                //替换define
                                if (dicKeys.ContainsKey(token.Segment))
                                {
                                    token.Segment = dicKeys[token.Segment];
                                }
                                break;
                        };
                        return token;
                    #endregion
                    #region 计算符
                    // Extends the run while digits follow.
                    case 2:
                        currchar = getChar();
                        if (char.IsDigit(currchar))
                        {
                            sbtemp.Append(currchar);//这里是常量1,value可以是常量
                            state = 2;
                        }
                        else
                            state = 21;
                        break;
                    case 21://结束
                        token.Type = TokenType.NUM;
                        token.Segment = sbtemp.ToString();
                        Back();//退到不是数字为止
                        return token;
                    #endregion
                    #region =符解析
                    case 3:
                        token.Type = TokenType.ASS;
                        token.Segment = currchar.ToString();
                        return token;
                    #endregion
                    #region 系统符解析
                    case 4:
                        currchar = getChar();
                        if (char.IsDigit(currchar) || char.IsLetter(currchar))
                        {
                            sbtemp.Append(currchar);//这里是常量1,value可以是常量
                            state = 4;
                        }
                        else
                            state = 41;
                        break;
                    case 41://结束
                        token.Type = TokenType.SYSID;
                        Back();//退到不是数字为止
                        return token;
                    case 51:
                        token.Type = TokenType.SPLIT;
                        token.Segment = sbtemp.ToString();
                        return token;
                    // A second '-' starts a comment. Otherwise the scan steps back one and the '-'
                    // stands alone.
                    case 501:
                        currchar = getChar();
                        if (currchar == '-')
                        {
                            state = 511;
                        }
                        else
                        {
                            Back();
                            token.Type = TokenType.JIAN;
                            token.Segment = "-";
                            return token;
                        }
                        break;
                    // Comment text runs until a '%', or until a character that is followed by '}'.
                    // Back() leaves that character for the closer scan in state 21.
                    case 511:
                        currchar = getChar();
                        if (currchar == '%' || Peek() == '}')
                        {
                            Back();
                            token.Type = TokenType.COMMENT;
                            token.Segment = sbtemp.ToString();
                            return token;
                        }
                        else
                        {
                            sbtemp.Append(currchar);
                        }
                        break;
                    case 521:
                        token.Type = TokenType.LEFTBRA;
                        token.Segment = "(";
                        return token;
                    // The position is on '%', and Read(1) moves it onto '}' so the closer is fully
                    // consumed.
                    case 91:
                        Read(1);
                        token.Type = TokenType.OUT_BRACKET;
                        token.Segment = "%}";
                        return token;
                    case 92:
                        // Moves past the second '%' and the '}'.
                        Read(2);
                        token.Type = TokenType.OUT_BRACKETAUTO;
                        token.Segment = "%%}";
                        return token;
                    #endregion
                    #region 拼接字符串符 * to | and + to &
                    case 531: //读到右括号
                        token.Type = TokenType.RIGHTBAR;
                        token.Segment = ")";
                        return token;
                    case 541: //读到,号
                        token.Type = TokenType.COMMA;
                        token.Segment = ",";
                        return token;
                    // There is no escape character, so the string ends at the next '"'. A line
                    // break inside it throws.
                    case 602://读"
                        currchar = getChar();
                        if (currchar == '\n')
                        {
                            throw new Exception("字符串中不能含有换行符" + sbtemp.ToString());
                        }
                        if (currchar == '"')
                        {//遇到结束标志
                            state = 601;
                        }
                        else
                        {
                            sbtemp.Append(currchar);
                        }
                        break;
                    case 601:
                        token.Type = TokenType.STRING;
                        token.Segment = sbtemp.ToString();
                        return token;
                        #endregion
                }
            }
            // The terminator was reached in the middle of a word or number. The word is returned
            // as an ID without define replacement.
            switch (state)
            {
                case 11:
                    token.Type = TokenType.ID;
                    token.Segment = sbtemp.ToString();
                    return token;
                case 21:
                    token.Type = TokenType.NUM;
                    token.Segment = sbtemp.ToString();
                    return token;
                case 41:
                    token.Type = TokenType.SYSID;
                    return token;
            }
            return token;
        }

        /// <summary>
        /// Joins an expression. The first token must be a word, a string or a comma, and every
        /// following token's text is appended until a '(', ')' or closer. That stopper is unread so
        /// the caller reads it next. Whitespace between tokens and double quotes are lost: items /
        /// item[1] becomes "items/item[1]", and "a b" becomes a b.
        /// </summary>
        private Token GetStringToken()
        {
            Token token = new Token();
            Token newToken = GetInToken();
            if (newToken.Type == TokenType.ID || newToken.Type == TokenType.STRING)
                token.Segment += newToken.Segment;
            else if (newToken.Type == TokenType.COMMA)
                token.Segment += newToken.Segment;
            else
                throw new Exception("GetStringToken期待变量 行数" + errline);
            while (true)//进入多元表达式
            {
                newToken = GetInToken();
                switch (newToken.Type)
                {
                    case TokenType.LEFTBRA:
                    case TokenType.RIGHTBAR:
                    case TokenType.OUT_BRACKET: //% }
                    case TokenType.OUT_BRACKETAUTO:
                        // The stopper stays unconsumed for the caller, which expects a bracket or
                        // the closer.
                        Back(newToken);
                        return token;
                    case TokenType.IN_BRACKET://{ %
                    case TokenType.IN_BRACKETAUTO://{%%
                    default:
                        token.Segment += newToken.Segment;
                        break;
                }
            }
        }

        /// <summary>
        /// //阅读字符
        /// </summary>
        /// <returns></returns>
        private char getChar()
        {
            // Pre-increments the position, so iCurr points at the character just returned.
            char c = thesource[++iCurr];
            // At Length the padding is returned as ENDCHAR and no line is counted.
            if (iCurr == Length)
                return ENDCHAR;
            if (c == '\n') errline++;
            return c;
        }


        private bool IsChinese(char c)
        {
            // Counts only the code points strictly between U+4E00 and U+9FA5 as CJK word
            // characters.
            return c > 0x4E00 && c < 0x9FA5;
        }

        //输出Token
        private void TrackOutToken(Token token)
        {
            // Trace line in the form TYPE=>, a tab, then the text, for OutString.
            sb.Append(token.Type);
            sb.Append("=>");
            sb.AppendLine("\t" + token.Segment);
        }

        //输出
        private void Output(string outputer)
        {
            sbout.Append(outputer);
        }

        /// <summary>
        /// The expression is placed in the select attribute as is.
        /// </summary>
        private void OutTokenAss(Token token)
        {
            sb.Append(token.Type);
            sb.Append("*=>");
            sb.AppendLine("\t <xsl:value-of select=\"" + token.Segment + "\"/>");
            sbout.Append("<xsl:value-of select=\"" + token.Segment + "\"/>");
        }

        /// <summary>
        /// The registered value goes into the stylesheet verbatim, without CDATA or value-of, so
        /// any markup in it becomes part of the stylesheet.
        /// </summary>
        private void OutTokenAssSystem(Token token)
        {
            sb.Append(token.Type);
            sb.Append("*=>");
            sb.AppendLine("\t " + token.Segment);
            sbout.Append(token.Segment);
        }

        /// <summary>
        /// XSLT accepts xsl:include only as a child of xsl:stylesheet, so this tag gives a valid
        /// stylesheet only where output is at top level.
        /// </summary>
        private void OutTokenInclude(Token token)
        {
            sb.Append(token.Type);
            sb.Append("*=>");
            sb.Append(string.Format("<xsl:include href=\"{0}\"/>", token.Segment));
            sbout.Append(string.Format("<xsl:include href=\"{0}\"/>", token.Segment));

        }
        /// <summary>
        /// The path is placed in the select attribute as is.
        /// </summary>
        private void OutTokenForeach(Token token)
        {
            sb.Append(token.Type);
            sb.Append("=>");
            sb.AppendLine("\t <xsl:for-each select=\"" + token.Segment + "\">");
            sbout.Append("<xsl:for-each select=\"" + token.Segment + "\">");
        }

        /// <summary>
        /// Applies the templates of mode name to the nodes that path selects; OutTokenFunction
        /// writes the matching side.
        /// </summary>
        private void OutTokenCallFunction(Token tokefunction, Token tokenname)
        {
            sb.Append("=>");
            sb.AppendLine(string.Format("<xsl:apply-templates select=\"{0}\" mode=\"{1}\"/>", tokenname.Segment, tokefunction.Segment));
            sbout.Append(string.Format("<xsl:apply-templates select=\"{0}\" mode=\"{1}\"/>", tokenname.Segment, tokefunction.Segment));

        }

        /// <summary>
        /// Writes the root template's close tag on the first call only; later calls just keep
        /// callend set.
        /// </summary>
        private void OutTokenEndMain()
        {
            if (!callend)
                sbout.Append("</xsl:template>");
            callend = true;
        }

        /// <summary>
        /// Opens a template with the given match and mode; a call tag with the same name reaches
        /// it.
        /// </summary>
        private void OutTokenFunction(Token tokefunction, Token tokenname)
        {
            sb.Append("=>");
            sb.AppendLine(string.Format("<xsl:template match=\"{0}\" mode=\"{1}\">", tokenname.Segment, tokefunction.Segment));
            sbout.Append(string.Format("<xsl:template match=\"{0}\" mode=\"{1}\">", tokenname.Segment, tokefunction.Segment));
        }

        /// <summary>
        /// The value becomes the select expression, so it is evaluated as XPath rather than taken
        /// as text.
        /// </summary>
        private void OutTokenVARIABLE(Token tokevariable, Token value)
        {
            sb.Append("=>");
            sb.AppendLine(string.Format("<xsl:variable name=\"{0}\" select=\"{1}\"/>", tokevariable.Segment, value.Segment));
            sbout.Append(string.Format("<xsl:variable name=\"{0}\" select=\"{1}\"/>", tokevariable.Segment, value.Segment));

        }

        /// <summary>
        /// Only the stylesheet copy splits "]]&gt;": "a]]&gt;b" becomes
        /// "a]]]]&gt;&lt;![CDATA[&gt;b". The trace shows the raw text.
        /// </summary>
        private void OutTokenconstVARIABLE(Token tokevariable, Token value)
        {
            sb.Append("=>");
            sb.AppendLine(string.Format("<xsl:variable name=\"{0}\"><![CDATA[{1}]]></xsl:variable>", tokevariable.Segment, value.Segment));
            sbout.Append(string.Format("<xsl:variable name=\"{0}\"><![CDATA[{1}]]></xsl:variable>", tokevariable.Segment, value.Segment.Replace("]]>", "]]]]><![CDATA[>")));

        }

        /// <summary>
        /// The test expression is placed in the attribute as is.
        /// </summary>
        private void OutTokenIFAss(Token tokenname)
        {
            sb.Append("=>");
            sb.AppendLine(string.Format("<xsl:if test=\"{0}\">", tokenname.Segment));
            sbout.Append(string.Format("<xsl:if test=\"{0}\">", tokenname.Segment));
        }

        /// <summary>
        /// Emits the node count of the given path.
        /// </summary>
        private void OutTokenSysCount(Token token)
        {
            sb.Append(token.Type);
            sb.Append("*=>");
            sb.AppendLine("\t <xsl:value-of select=\"count(" + token.Segment + ")\"/>");
            sbout.Append("<xsl:value-of select=\"count(" + token.Segment + ")\"/>");
        }

        /// <summary>
        /// Subtracting 1 makes the first item 0.
        /// </summary>
        private void OutTokenSysPos()
        {
            sb.Append("*=>");
            sb.AppendLine("\t <xsl:number value=\"position()-1\" />");
            sbout.Append("<xsl:number value=\"position()-1\" />");
        }
        /// <summary>
        /// Emits the separator text after every item of the current loop except the last.
        /// </summary>
        private void OutTokenSysSplit(Token token)//位置
        {
            sb.Append(token.Type);
            sb.Append("*=>");
            // The '<' is escaped as "&lt;" because it sits inside an XML attribute. The test is
            // true for every item but the last.
            sb.Append("\t <xsl:if test=\"position()&lt;last()\">");
            sb.Append("<xsl:text>");
            sb.Append(token.Segment);
            sb.Append("</xsl:text></xsl:if>");
            sbout.Append("<xsl:if test=\"position()&lt;last()\">");
            sbout.Append("<xsl:text>");
            sbout.Append(token.Segment);
            sbout.Append("</xsl:text></xsl:if>");
        }

        /// <summary>
        /// The case test becomes the test of xsl:when.
        /// </summary>
        private void OutTokenCaseFunction(Token token)
        {
            sb.Append(token.Type);
            sb.Append("*=>\t");
            sb.AppendLine("<xsl:when test=\"" + token.Segment + "\">");
            sbout.Append("<xsl:when test=\"" + token.Segment + "\">");
        }
        /// <summary>
        /// Opens xsl:otherwise; OutTokenEnd closes it.
        /// </summary>
        private void OutTokenOtherWiseFunction()
        {
            sb.AppendLine("*=>\t ");
            sb.Append("<xsl:otherwise>");
            sbout.Append("<xsl:otherwise>");
        }
        /// <summary>
        /// A when tag opens xsl:choose, and the case tags inside it become xsl:when.
        /// </summary>
        private void OutTokenWHENFunction()
        {
            sb.AppendLine("*=>\t ");
            sb.Append("<xsl:choose>");
            sbout.Append("<xsl:choose>");
        }

        /// <summary>
        /// Writes the close tag for the keyword that follows end. Any other token writes only the
        /// trace arrow.
        /// </summary>
        private void OutTokenEnd(Token name)
        {
            sb.Append("=>");
            switch (name.Type)
            {
                case TokenType.FOREACH:
                    sb.AppendLine("</xsl:for-each>");
                    sbout.Append("</xsl:for-each>");
                    break;
                case TokenType.FUNCTION:
                    sb.AppendLine("</xsl:template>");
                    sbout.Append("</xsl:template>");
                    break;
                case TokenType.IF:
                    sb.AppendLine("</xsl:if>");
                    sbout.Append("</xsl:if>");
                    break;
                case TokenType.CASE:
                    sb.AppendLine("</xsl:when>");
                    sbout.Append("</xsl:when>");
                    break;
                case TokenType.OTHERWISE:
                    sb.AppendLine("</xsl:otherwise>");
                    sbout.Append("</xsl:otherwise>");
                    break;
                case TokenType.WHEN:
                    sb.AppendLine("</xsl:choose>");
                    sbout.Append("</xsl:choose>");
                    break;
            }
        }
        /// <summary>
        /// Empty text writes nothing.
        /// </summary>
        private void OutputCDATA(Token token)
        {
            if (token.Segment.Length > 0)
            {
                Output("<![CDATA[");
                // "]]>" in the text would end the section: it is split across two sections.
                Output(token.Segment.Replace("]]>", "]]]]><![CDATA[>"));
                Output("]]>");
            }
        }

        /// <summary>
        /// Trims only trailing spaces, tabs, CR and LF, so "\n  Hi \r\n" becomes "\n  Hi"; text
        /// that is only whitespace writes nothing.
        /// </summary>
        private void OutputCDATAEmpty(Token token)
        {
            string str = token.Segment.TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
            if (str.Length > 0)
            {
                Output("<![CDATA[");
                Output(str.Replace("]]>", "]]]]><![CDATA[>"));
                Output("]]>");
            }
        }

        /// <summary>
        /// Only type 1, the stylesheet header, is handled; other values write nothing.
        /// </summary>
        private void Output(int type)
        {
            if (type == 1)
            {//输出头文件1
                Output("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<xsl:stylesheet xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" version=\"1.0\">\r\n\t<xsl:output method=\"text\"/>\r\n");
            }
        }

        /// <summary>
        /// Index of the last character read, -1 before the first. Tranfile resets it.
        /// </summary>
        private int iCurr = -1;//当前指针
    }
}
