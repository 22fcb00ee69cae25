using System;
namespace EasyLinkBusiness.DataTransformServices.ReportGeneration
{
    public class DTSFactory
    {

        public DTSFactory()
        {
        }

        public static IDataTransFormService GetDTS(string DTSSuperType)
        {
            try
            {
                var objType = Type.GetType(DTSSuperType);
                return (IDataTransFormService)Activator.CreateInstance(objType);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("Could not generate a DTS from the selected template: {0}", DTSSuperType), ex);
            }
        }
		
		public static Type GetDTSSuperType(string DTSSuperType)
		{
			 try
            {
                return Type.GetType(DTSSuperType);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("Could not generate a DTS from the selected template: {0}", DTSSuperType), ex);
            }
		}
	}

		}
