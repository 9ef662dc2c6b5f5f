/*
 * Holds literal placeholder-to-value pairs and substitutes them into template text. Adding an
 * existing key replaces its value.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace EvleRen.ProjectManage
{
    /// <summary>
    /// 规则管理器，替换变量等用文本替换
    /// </summary>
    public class RuleManger
    {
        private Dictionary<string, string> dic = new  Dictionary<string, string>();
        public void Add(string s, string v)
        {
            if (dic.ContainsKey(s))
                dic[s] = v;
            else
                dic.Add(s, v);
        }
        public void Clear()
        {
            dic.Clear();
        }
        public string GetRightString(string rule)
        {
            StringBuilder s1 = new StringBuilder(rule);
            // Each key is replaced in turn across the whole text, so text inserted by one value
            // can be matched by a later key. Matching is literal and case-sensitive, for example
            // {"$a"->"x"} turns "$a.$a" into "x.x".
            foreach (KeyValuePair<string, string>kv in dic)
            {
                s1.Replace(kv.Key, kv.Value);
            }
            return s1.ToString();
        }
    }
}
