using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DTO.Admin.Allocation;
using EasyLinkGlobals;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Admin.AllocationHelpers
{
  internal abstract class ContractorAllocationHelperBaseDS
  {
    #region Member Variables
    /// <summary>
    /// ID of the user performing the allocation validation
    /// </summary>
    protected int _UserID;
    /// <summary>
    /// ID of the allocation stage data layer session
    /// </summary>
    protected int? _SessionID;

    #endregion
    #region Constructor
    /// <summary>
    /// Public construtor
    /// </summary>
    /// <param name="userID">The ID of the user</param>
    /// <param name="sessionID">The ID of the currently active allocation stage data layer session</param>
    public ContractorAllocationHelperBaseDS(int userID, int? sessionID)
    {
      _UserID = userID;
      _SessionID = sessionID;
    }
    #endregion
    #region Protected methods
    /// <summary>
    /// Gets an <see cref="ExcelPackage"/> for the current data list
    /// </summary>
    /// <param name="fileBeingIntegratedID">The ID of the current data list</param>
    /// <returns>A populated <see cref="ExcelPackage"/></returns>
    protected ExcelPackage GetExcelPackage(int fileBeingIntegratedID)
    {
      byte[] fileBytes = GetBinaryFileToValidate(fileBeingIntegratedID);
      if (fileBytes == null)
        throw new NullReferenceException("Could not find file to validate");

      using (MemoryStream ms = new MemoryStream(fileBytes))
      {
        return new ExcelPackage(ms);
      }
    }

    /// <summary>
    /// Gets the current data list file from the database
    /// </summary>
    /// <param name="binaryFileID">The ID of the data list</param>
    /// <returns>A byte array</returns>
    protected byte[] GetBinaryFileToValidate(int binaryFileID)
    {
      byte[] fileToValidate;
      using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
      {
        ReportFilesRepository reportFilesRepository = new ReportFilesRepository(unitOfWork);
        fileToValidate = reportFilesRepository
          .GetQueryByID(binaryFileID)
          .Select(b => b.ReportData)
          .FirstOrDefault();
      }
      return fileToValidate;
    }

    /// <summary>
    /// Gets the current vendors job types
    /// </summary>
    /// <param name="vendorID">The ID of the vendor</param>
    /// <returns>A <see cref="List{int}"/> of job types for the specified vendor</returns>
    protected List<int> GetCurrentVendorJobTypeIDs(int vendorID)
    {
      List<int> jobTypeIDs;
      using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
      {
        VendorJobTypeRepository vendorJobTypeRepository = new VendorJobTypeRepository(unitOfWork);
        jobTypeIDs = vendorJobTypeRepository
          .GetQueryByJALVIRENVendorID(vendorID)
          .Where(a => a.JobTypeID.HasValue)
          .Select(a => a.JobTypeID.Value)
          .Distinct()
          .ToList();
      }
      return jobTypeIDs;
    }

    /// <summary>
    /// Gets the current vendors off page suburbs
    /// </summary>
    /// <param name="vendorID">The ID of the vendor</param>
    /// <param name="pageSuburbIDs">All suburbs applicable to the current page</param>
    /// <returns>A <see cref="DataTable"/> containing one distict row for each suburb with its priority.</returns>
    protected DataTable GetCurrentVendorOffPageSuburbs(int vendorID, List<int> pageSuburbIDs)
    {
      using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
      {
        VendorSuburbRepository vendorSuburbRepository = new VendorSuburbRepository(unitOfWork);
        //Get the vendors off page suburbs
        return Functions.BuildForeignKeyList(vendorSuburbRepository
          .GetQueryByJALVIRENVendorID(vendorID)
          .Where(v => v.SuburbID.HasValue && v.PriorityID.HasValue && !(pageSuburbIDs.Contains(v.SuburbID.Value)))
          .Select(v => new {SuburbID = v.SuburbID.Value, Priority = v.PriorityID.Value})
          .Distinct()
          .ToDictionary(v => v.SuburbID, v => v.Priority));
      }
    }

    /// <summary>
    /// Gets the job type id's distinct to the metadata for the applicable tab page.
    /// </summary>
    /// <param name="tabPage">The tab page meta data</param>
    /// <returns>A <see cref="List{int}"/> of job type ids applicable to the tab page</returns>
    protected List<int> GetPageJobTypeIDs(TabPageMetaDataDTO tabPage)
    {
      using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
      {
        JobTypeRepository jobTypeRepository = new JobTypeRepository(unitOfWork);
        return jobTypeRepository
          .GetQueryForCompanyJALVIREN()
          .Where(t => t.Status.HasValue && t.Status == 1 && t.JobTypeGroupID.HasValue && tabPage.JobTypeGroupIDs.Contains(t.JobTypeGroupID.Value))
          .Select(t => t.ID)
          .ToList();
      }
    }

    /// <summary>
    /// Gets the contractor priority based on the column index
    /// </summary>
    /// <param name="columnIndex">The index of the column</param>
    /// <returns>An <see cref="int"/> representing the contractors priority in the database.</returns>
    protected int GetContractorPriorityFromColumnIndex(int columnIndex)
    {
      return checked(columnIndex - 4);
    }
    #endregion
  }
}
