using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAReportFile : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _ReportData; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _Status; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedBy; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate; 
 
        public EHAReportFile() 
        { } 
 
        public int ID 
        { 
            get { return _ID; } 
            set 
            {
                _ID = value; 
            } 
        } 
        public byte[] ReportData 
        { 
            get { return _ReportData; } 
            set 
            {
                _ReportData = value; 
            } 
        } 
        public bool Status 
        { 
            get { return _Status; } 
            set 
            {
                _Status = value; 
            } 
        } 
        public int InsertedBy 
        { 
            get { return _InsertedBy; } 
            set 
            {
                _InsertedBy = value; 
            } 
        } 
        public System.DateTime InsertedDate 
        { 
            get { return _InsertedDate; } 
            set { _InsertedDate = value; }
        } 
    }
}
