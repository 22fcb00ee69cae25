namespace EasyLinkBusiness.DTO.Job
{
    public class CheckAllocationStatusDTO
    {
        private bool _AlreadyEnroute;
        private bool _ContractorChanged;
        private bool _ContractorBeingAssigned;

        public CheckAllocationStatusDTO()
        {

        }

        public bool AlreadyEnroute { get => _AlreadyEnroute; set => _AlreadyEnroute = value; }
        public bool ContractorChanged { get => _ContractorChanged; set => _ContractorChanged = value; }
        public bool ContractorBeingAssigned { get => _ContractorBeingAssigned; set => _ContractorBeingAssigned = value; }
    }
}
