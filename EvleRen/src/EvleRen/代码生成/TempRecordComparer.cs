/*
 * Orders TempRecord items by GenPath using culture-sensitive string.Compare, where a null path
 * sorts before any string.
 */
using System.Collections.Generic;
using EvleRen.ProjectManage;

namespace EvleRen.代码生成
{
    class TempRecordComparer : IComparer<TempRecord>
    {

        #region IComparer<TempRecord> 成员

        int IComparer<TempRecord>.Compare(TempRecord x, TempRecord y)
        {
            return string.Compare(x.GenPath, y.GenPath);

        }

        #endregion
    }
}
