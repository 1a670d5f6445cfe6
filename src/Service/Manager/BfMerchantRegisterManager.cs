/*
 * Domain service that creates and edits BfMerchantRegister entities and writes them through
 * IBfMerchantRegisterRepository. Creation passes every argument straight into the entity
 * constructor and inserts the result. The two update methods change fields on an entity the caller
 * already holds, then write it back with UpdateAsync. Each method returns whatever the repository
 * call returns.
 */
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Shop.Service.Manager
{
    public class BfMerchantRegisterManager : DomainService
    {
        /// <summary>
        /// Injected repository used by all three methods, for the insert and for both updates.
        /// </summary>
        private readonly IBfMerchantRegisterRepository _bfMerchantRegisterRepository;

        public BfMerchantRegisterManager(
            IBfMerchantRegisterRepository bfMerchantRegisterRepository)
        {
            _bfMerchantRegisterRepository = bfMerchantRegisterRepository;
        }

        /// <summary>
        /// Performs no validation or lookup. The constructor receives each argument in the same
        /// order, and the entity returned by InsertAsync is handed back to the caller.
        /// </summary>
        public async Task<BfMerchantRegister> CreateAsync(
          Guid id,
          string memberId,
          string terminalId,
          int accType,
          string contractNo,
          string transSerialNo,
          string loginNo,
          string email,
          bool selfEmployed,
          string customerName,
          string aliasName,
          string certificateNo,
          string certificateType,
          string corporateName,
          string corporateCertType,
          string corporateCertId,
          string corporateMobile,
          string industryId,
          string contactName,
          string contactMobile,
          string cardNo,
          string bankName,
          string depositBankProvince,
          string depositBankCity,
          string depositBankName,
          string registerCapital,
          string cardUserName,
          string platformNo,
          string platformTerminalId)
        {
            BfMerchantRegister register = new BfMerchantRegister(
                id,
                memberId,
                terminalId,
                accType,
                contractNo,
                transSerialNo,
                loginNo,
                email,
                selfEmployed,
                customerName,
                aliasName,
                certificateNo,
                certificateType,
                corporateName,
                corporateCertType,
                corporateCertId,
                corporateMobile,
                industryId,
                contactName,
                contactMobile,
                cardNo,
                bankName,
                depositBankProvince,
                depositBankCity,
                depositBankName,
                registerCapital,
                cardUserName,
                platformNo,
                platformTerminalId);

            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context.
            return await _bfMerchantRegisterRepository.InsertAsync(register).ConfigureAwait(false);
        }

        /// <summary>
        /// Overwrites ContractNo with any value, including null or empty, and saves at once.
        /// </summary>
        public async Task<BfMerchantRegister> UpdateContractNoAsync(BfMerchantRegister bfMerchantRegister, string contractNo)
        {
            bfMerchantRegister.ContractNo= contractNo;

            return await _bfMerchantRegisterRepository.UpdateAsync(bfMerchantRegister).ConfigureAwait(false);
        }

        /// <summary>
        /// Partial update: each of the eight optional values replaces its field only when it is
        /// neither null nor empty, so this method cannot clear a field. For example, passing cardNo
        /// as null and bankName with text changes BankName only, and every other field keeps its
        /// value.
        /// </summary>
        public async Task<BfMerchantRegister> UpdateCardInfoAsync(BfMerchantRegister bfMerchantRegister,  
            string? cardNo,
          string? bankName,
          string? depositBankProvince,
          string? depositBankCity,
          string? depositBankName,
          string? contactName,
          string? contactMobile,
          string? corporateMobile)
        {
            // Each check below follows the same pattern, so adding a field here means adding
            // another guarded assignment.
            if (!string.IsNullOrEmpty(cardNo))
            {
                bfMerchantRegister.CardNo = cardNo;
            }

            if (!string.IsNullOrEmpty(bankName))
            {
                bfMerchantRegister.BankName = bankName;
            }

            if (!string.IsNullOrEmpty(depositBankProvince))
            {
                bfMerchantRegister.DepositBankProvince = depositBankProvince;
            }

            if (!string.IsNullOrEmpty(depositBankCity))
            {
                bfMerchantRegister.DepositBankCity = depositBankCity;
            }

            if (!string.IsNullOrEmpty(depositBankName))
            {
                bfMerchantRegister.DepositBankName = depositBankName;
            }

            if (!string.IsNullOrEmpty(contactName))
            {
                bfMerchantRegister.ContactName = contactName;
            }

            if (!string.IsNullOrEmpty(contactMobile))
            {
                bfMerchantRegister.ContactMobile = contactMobile;
            }

            if (!string.IsNullOrEmpty(corporateMobile))
            {
                bfMerchantRegister.CorporateMobile = corporateMobile;
            }

            // Saves the entity even when no field was replaced.
            return await _bfMerchantRegisterRepository.UpdateAsync(bfMerchantRegister).ConfigureAwait(false);
        }
    }
}
