using EasyLinkBusiness;
using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Text;

namespace EasyLinkBusiness.CRMData
{
    public class Auditing
    {
        public static void LogAuditAndSaveChanges(int UserID, EasyBuildClientEntities ctx, object entity, object PKValue, string secondaryIdentifier, string process = "")
        {
            try
            {
                if (entity != null)
                {
                    //Log audit for changed primary data on entity
                    foreach (DbEntityEntry entry in ctx.ChangeTracker.Entries())
                    {
                        if (entry.State == System.Data.Entity.EntityState.Modified || entry.State == System.Data.Entity.EntityState.Added)
                        {
                            DbPropertyValues CurrentValues = entry.CurrentValues;
                            DbPropertyValues OriginalValues = entry.State == System.Data.Entity.EntityState.Added ? entry.CurrentValues : entry.OriginalValues;

                            //entity's table name
                            string TableName = System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entry.Entity.GetType()).Name;

                            //this is not a good way to do this - if the property "ID" doesn't exist, this won't work
                            object EntityPK = null;

                            if (entry.Entity.GetType().GetProperty("ID") != null)
                            {
                                EntityPK = entry.Entity.GetType().GetProperty("ID").GetValue(entry.Entity);

                                foreach (string propName in CurrentValues.PropertyNames)
                                {
                                    //gotta take the object values and turn them into strings, but treat null values special
                                    //  so "" = "" because sql converts "" to null
                                    object currentValue = CurrentValues.GetValue<object>(propName);
                                    object originalValue = OriginalValues.GetValue<object>(propName);

                                    if (currentValue == null) currentValue = string.Empty;

                                    // 5/23/2018 -- this means they were the same but strings, and we don't want to track this change
                                    if ((originalValue ?? string.Empty).ToString().Trim().Equals(currentValue.ToString().Trim()) ||
                                        (Information.IsDBNull(originalValue) && currentValue.ToString() == "False"))
                                        continue;

                                    //dumb - but we have to go through this extra step to be able to get the original foreign key value, after we swap it for the friendly value
                                    //  because as we swap in the friendly value, the object value of it changes to null because we're getting the "object"
                                    string TableAndColumnName = UseForeignKeyLookupValue(TableName, propName, ref currentValue, PKValue);
                                    UseForeignKeyLookupValue(TableName, propName, ref originalValue, PKValue);

                                    AddToMemberAudit(ctx, TableName, TableAndColumnName, originalValue, currentValue, EntityPK, UserID, secondaryIdentifier, process);
                                }
                            }
                        }
                    }

                    // member audit for added and deleted relationships associated with this entity's type
                    //  This will get relationship added data as well

                    var dummyBool = false;
                    LogChangedRelationshipData(UserID, ctx, entity, PKValue, ref dummyBool, secondaryIdentifier);

                    ctx.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                throw new EasyLinkException("Error logging audit: " + ex.Message, ex.InnerException);
            }
        }

        //converts foreign key values into friendly names
        //also, return back ColumnName when passed in, or the Parent table relationship name if changed
        private static string UseForeignKeyLookupValue(string TableName, string ColumnName, ref object Value, object PKValue)
        {
            try
            {
                ForeignKeys.ForeignKey _fk = ForeignKeys.ForeignKeyArray.Where(_fkii => _fkii.ParentTableName == TableName && _fkii.ParentColumnName == ColumnName).FirstOrDefault();

                if (_fk != null)
                {
                    //if this is a foreign key relationship, return the "PassThrough" Column name
                    ColumnName = _fk.ChildTableName;

                    //Swap Foreign Key child id with the friendly name on this ForeignKey, if possible
                    if (!Information.IsDBNull(Value) && Value != null)
                    {
                        using (ObjectContext ctxx = ((IObjectContextAdapter)Activator.CreateInstance(Type.GetType(_fk.ChildContainerNamespace + "." + _fk.ChildContainerName))).ObjectContext)
                        {
                            if (ctxx != null)
                            {
                                try
                                {
                                    if (ctxx.GetObjectByKey(new System.Data.Entity.Core.EntityKey(_fk.ChildContainerName + "." + _fk.ChildTableName, _fk.PrimaryKeyColumnName, Value)).GetType().GetProperty(_fk.DisplayDataColumnName) != null)
                                    {
                                        object objMyValue = GetPropertyValue(ctxx.GetObjectByKey(new System.Data.Entity.Core.EntityKey(_fk.ChildContainerName + "." + _fk.ChildTableName, _fk.PrimaryKeyColumnName, Value)), _fk.DisplayDataColumnName);

                                        Value = objMyValue;

                                    }
                                }
                                catch (Exception)
                                { }
                            }
                        }
                    }
                }

                return ColumnName;
            }
            catch (Exception ex)
            {
                throw new EasyLinkException("Error looking up foreign key value: " + ex.Message);
            }
        }

        //does a "friendly" version
        private static object GetPropertyValue(object obj, string PropName)
        {
            Type objType = obj.GetType();
            PropertyInfo pInfo = objType.GetProperty(PropName);
            object retObj = pInfo.GetValue(obj, System.Reflection.BindingFlags.GetProperty, null, null, null);
            return retObj;
        }
        
        //status of relationship data change, sent back to caller so caller can know whether or not to
        // log "last modified" columns change
        private static void LogChangedRelationshipData(int UserID, EasyBuildClientEntities ctx, object entity, object PKValue, ref bool RelationshipDataHasChanged, string secondaryIdentifier)
        {
            try
            {
                //get the entity's associations that were changed, join their modified "children"
                ObjectContext ctxx = ((IObjectContextAdapter)ctx).ObjectContext;

                //all the entities in the workspace
                IEnumerable<GlobalItem> allItems = ctxx.MetadataWorkspace.GetItemCollection(DataSpace.SSpace).Where(x => x.BuiltInTypeKind == System.Data.Entity.Core.Metadata.Edm.BuiltInTypeKind.AssociationType).Select(c => c);

                List<string> lstAssociationTypesThatAreRelatedToThisEntity = new List<string>();

                //Association types (like tblDevice_Control, tblDevice_Controller, tblDevice_Controller_Unit, etc)
                foreach (AssociationType item in allItems)
                {
                    foreach (ReferentialConstraint _rc in item.ReferentialConstraints.Select(_rc => _rc))
                    {
                        if (_rc.ToRole.Name == System.Data.Entity.Core.Objects.ObjectContext.GetObjectType(entity.GetType()).Name)
                        {
                            lstAssociationTypesThatAreRelatedToThisEntity.Add(item.Name);
                        }
                    }
                }

                //loop through these associationTypes, find whether or not the entity has been changed
                foreach (string AssociationName in lstAssociationTypesThatAreRelatedToThisEntity)
                {
                    //the deleted and added objects
                    IEnumerable<System.Data.Entity.Core.Objects.ObjectStateEntry> ADeletedState = ctxx.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Deleted).Where(ose => ose.IsRelationship && ose.EntitySet.Name == AssociationName);
                    IEnumerable<System.Data.Entity.Core.Objects.ObjectStateEntry> AAddedState = ctxx.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added).Where(ose => ose.IsRelationship && ose.EntitySet.Name == AssociationName);

                    //a modified relationship is a deleted one that was added again in the same set
                    IEnumerable<System.Data.Entity.Core.Objects.ObjectStateEntry> AMyState = ADeletedState.Where(x => AAddedState.Where(a => a.EntitySet.Name == x.EntitySet.Name).Count() > 0);

                    //the modified ones
                    foreach (System.Data.Entity.Core.Objects.ObjectStateEntry entry in AMyState)
                    {
                        object OldValue = ((System.Data.Entity.Core.EntityKey)entry.OriginalValues[0]).EntityKeyValues[0].Value;
                        object NewValue = null;

                        if (AAddedState.Where(x => x.EntitySet.Name == entry.EntitySet.Name).Count() > 0)
                            NewValue = ((System.Data.Entity.Core.EntityKey)(((System.Data.Entity.Core.Objects.DbUpdatableDataRecord)AAddedState.Where(x => x.EntitySet.Name == entry.EntitySet.Name).First().CurrentValues).GetValue(0))).EntityKeyValues[0].Value;

                        string ParentColumnName = getRelationshipParentColumnName(ctxx, entry.EntitySet.Name);
                        string ParentTableName = getRelationshipParentTableName(ctxx, entry.EntitySet.Name);

                        //Swap Foreign Keys out with their lookup values
                        string TableAndColumn = UseForeignKeyLookupValue(ParentTableName, ParentColumnName, ref OldValue, PKValue);
                        UseForeignKeyLookupValue(ParentTableName, ParentColumnName, ref NewValue, PKValue);

                        if (ParentColumnName != null && ParentTableName != null)
                        {
                            AddToMemberAudit(ctx, ParentTableName, TableAndColumn, OldValue, NewValue, PKValue, UserID, secondaryIdentifier);
                            RelationshipDataHasChanged = true;
                        }
                    }

                    //now the added ones
                    foreach (System.Data.Entity.Core.Objects.ObjectStateEntry entry in AAddedState.Where(x => ADeletedState.Where(d => d.EntitySet.Name == x.EntitySet.Name).Count() == 0))
                    {
                        object NewValue = ((System.Data.Entity.Core.EntityKey)(((System.Data.Entity.Core.Objects.DbUpdatableDataRecord)entry.CurrentValues).GetValue(0))).EntityKeyValues[0].Value;

                        string ParentColumnName = getRelationshipParentColumnName(ctxx, entry.EntitySet.Name);
                        string ParentTableName = getRelationshipParentTableName(ctxx, entry.EntitySet.Name);

                        //Swap Foreign Keys out with their lookup values
                        string TableAndColumn = UseForeignKeyLookupValue(ParentTableName, ParentColumnName, ref NewValue, PKValue);

                        if (ParentColumnName != null && ParentTableName != null)
                        {
                            AddToMemberAudit(ctx, ParentTableName, TableAndColumn, null, NewValue, PKValue, UserID, secondaryIdentifier);
                            RelationshipDataHasChanged = true;
                        }
                        
                    }

                    //now the deleted ones
                    foreach (System.Data.Entity.Core.Objects.ObjectStateEntry entry in ADeletedState.Where(x => AAddedState.Where(v => v.EntitySet.Name == x.EntitySet.Name).Count() == 0))
                    {
                        object OldValue = ((System.Data.Entity.Core.EntityKey)entry.OriginalValues[0]).EntityKeyValues[0].Value;

                        string ParentColumnName = getRelationshipParentColumnName(ctxx, entry.EntitySet.Name);
                        string ParentTableName = getRelationshipParentTableName(ctxx, entry.EntitySet.Name);
                        string TableAndColumn = UseForeignKeyLookupValue(ParentTableName, ParentColumnName, ref OldValue, PKValue);

                        if (ParentColumnName != null && ParentTableName != null)
                        {
                            AddToMemberAudit(ctx, ParentTableName, TableAndColumn, OldValue, null, PKValue, UserID, secondaryIdentifier);
                            RelationshipDataHasChanged = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new EasyLinkException("Error logging changed relationship data: " + ex.Message);
            }
        }

        private static void AddToMemberAudit(EasyBuildClientEntities ctx, string TableName, string ColumnName, object OldValue, object NewValue, object PKValue, int UserID, string secondaryIdentifier, string process = "")
        {
            try
            {
                if (Information.IsDBNull(OldValue)) OldValue = null;
                if (Information.IsDBNull(NewValue)) NewValue = null;

                MemberAudit _ma = new MemberAudit() { TableName = FormatCamelCaseToWords(TableName) + (string.IsNullOrWhiteSpace(secondaryIdentifier) ? string.Empty : " " + secondaryIdentifier), ColumnName = FormatCamelCaseToWords(ColumnName.Replace("Menu", "")), OldValue = Convert.ToString(OldValue), NewValue = Convert.ToString(NewValue), PrimaryKeyValue = Conversions.ToInteger(PKValue), ApplicationID = 1, InsertedDate = DateAndTime.Now, Process = Interaction.IIf(process.Trim().Equals(""), "UI Change", process).ToString(), InsertedByID = UserID };
                
                ctx.MemberAudit.Add(_ma);
            }
            catch (Exception ex)
            {
                throw new EasyLinkException("Error adding to MemberAudit: " + ex.Message);
            }
        }

        public static string FormatCamelCaseToWords(string value)
        {
            if (string.IsNullOrEmpty(value))
                return "";

            var newValue = new StringBuilder(value.Length * 2);
            newValue.Append(value[0]);
            var end = value.Length - 1;
            for (int i = 1; i <= end; i++)
            {
                if (char.IsUpper(value[i]) && Conversions.ToString(value[i - 1]) != " ")
                    newValue.Append(" ");
                newValue.Append(value[i]);
            }
            return newValue.ToString();
        }


        //get the name of the column in the context, whose value is the primary key of the parent., used in friendly auditing
        private static string getRelationshipParentColumnName(ObjectContext ctx, string RelationshipName)
        {
            try
            {
                //eg tblDevice_ControlInstalled
                IEnumerable<GlobalItem> allItems = ctx.MetadataWorkspace.GetItemCollection(DataSpace.SSpace).Where(x => x.BuiltInTypeKind == System.Data.Entity.Core.Metadata.Edm.BuiltInTypeKind.AssociationType).Where(x => ((System.Data.Entity.Core.Metadata.Edm.AssociationType)x).Name == RelationshipName).Select(c => c);

                //associations...will only have one...this might have to be amended.

                //Association that the relationship adhears to
                AssociationType tbltype = (AssociationType)allItems.Select(c => c).FirstOrDefault();

                if (tbltype != null)
                {
                    if (tbltype.ReferentialConstraints.Count > 0)
                    {
                        ReferentialConstraint x = tbltype.ReferentialConstraints[0];

                        if (x != null)
                        {
                            if (x.ToProperties.Count > 0)
                            {
                                EdmProperty PK = x.ToProperties[0];
                                if (PK != null) return PK.Name;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new EasyLinkException("Error in getRelationshipParentColumnName: " + ex.Message);
            }

            return null;
        }

        //get the name of the association child table, used in friendly auditing
        private static string getRelationshipParentTableName(ObjectContext ctx, string RelationshipName)
        {
            try
            {
                //eg tblDevice_ControlInstalled
                IEnumerable<GlobalItem> allItems = ctx.MetadataWorkspace.GetItemCollection(DataSpace.SSpace).Where(x => x.BuiltInTypeKind == System.Data.Entity.Core.Metadata.Edm.BuiltInTypeKind.AssociationType).Where(x => ((System.Data.Entity.Core.Metadata.Edm.AssociationType)x).Name == RelationshipName).Select(c => c);

                //associations...will only have one...this might have to be amended.

                //Association that the relationship adhears to
                AssociationType tbltype = (AssociationType)allItems.Select(c => c).FirstOrDefault();

                if (tbltype != null)
                {
                    if (tbltype.ReferentialConstraints.Count > 0)
                    {
                        ReferentialConstraint x = tbltype.ReferentialConstraints[0];
                        if (x != null)
                        {
                            return x.ToRole.Name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new EasyLinkException("Error in getRelationshipParentTableName: " + ex.Message);
            }

            return null;
        }
    }
}
