/*
 * Holds a list of TempRecord items and looks one up by file name.
 */
using System;
using System.Collections.Generic;

namespace EvleRen.ProjectManage
{
    [Serializable()]
    public class TempGroup
    {
        private List<TempRecord> _LsTempRecord=null;
        public TempGroup()
        {
            _LsTempRecord = new List<TempRecord>();
        }
        public List<TempRecord> LsTempRecord
        {
            get
            {
                return _LsTempRecord;
            }
            set
            {
                _LsTempRecord = value;
            }
        }
        /// <summary>
        /// Linear search with case-sensitive ordinal equality that returns the first record whose
        /// FileName matches; returns null when none matches or when the list was set to null.
        /// </summary>
        public TempRecord this[string filename]
        {
            get
            {
                if (_LsTempRecord == null)
                    return null;
                foreach (TempRecord t in _LsTempRecord)
                {
                    if (t.FileName == filename)
                        return t;
                }
                return null;
            }
        }
    }
}
