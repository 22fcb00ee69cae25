using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHARelatedJobs : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ParentJobID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _RelatedJobID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _RelationshipTypeID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _InsertedByID; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobView _EHAJobView; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobView _EHAJobView1; 
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobRelationshipType _MenuEHAJobRelationshipType; 
 
        public EHARelatedJobs() 
        { } 
 
        public int ID 
        { 
            get { return _ID; } 
            set 
            {
                _ID = value; 
            } 
        } 
        public int ParentJobID 
        { 
            get { return _ParentJobID; } 
            set 
            {
                _ParentJobID = value; 
            } 
        } 
        public int RelatedJobID 
        { 
            get { return _RelatedJobID; } 
            set 
            {
                _RelatedJobID = value; 
            } 
        } 
        public int RelationshipTypeID 
        { 
            get { return _RelationshipTypeID; } 
            set 
            {
                _RelationshipTypeID = value; 
            } 
        } 
        public int InsertedByID 
        { 
            get { return _InsertedByID; } 
            set 
            {
                _InsertedByID = value; 
            } 
        } 
        public System.DateTime InsertedDate 
        { 
            get { return _InsertedDate; } 
            set 
            {
                _InsertedDate = value; 
            } 
        } 
        public virtual Users Users 
        { 
            get { return _Users; } 
            set 
            {
                _Users = value; 
            } 
        } 
        public virtual EHAJobView EHAJobView 
        { 
            get { return _EHAJobView; } 
            set 
            {
                _EHAJobView = value; 
            } 
        } 
        public virtual EHAJobView EHAJobView1 
        { 
            get { return _EHAJobView1; } 
            set 
            {
                _EHAJobView1 = value; 
            } 
        } 
        public virtual MenuEHAJobRelationshipType MenuEHAJobRelationshipType 
        { 
            get { return _MenuEHAJobRelationshipType; } 
            set { _MenuEHAJobRelationshipType = value; }
        } 
    }
}
