/*
 * Creates and edits order invoice entities in memory. CreateAsync and UpdateAsync apply the same
 * title-type rule: a personal title blanks every company field, and a company title requires a
 * taxpayer number. CreateAsync constructs the invoice with Guid.Empty site and channel ids. It
 * then calls SetSiteCodeAsync and SetChannelCodeAsync, which fill those ids from the repositories
 * and throw DataNotExistsErrorException for an unknown code. Nothing here saves the entity.
 */
using System;
using QuaviNia.XTime.Common.Enum.Invoice;
using QuaviNia.XTime.Site.Site;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    /// <summary>
    /// 订单发票
    /// </summary>
    public class TotalOrderInvoicesManager : CustomDomainService
    {
        /// <summary>
        /// Used only by SetSiteCodeAsync and SetChannelCodeAsync to turn codes into ids.
        /// </summary>
        private readonly ISitesRepository _sitesRepository;
        private readonly IChannelsRepository _channelRepository;

        public TotalOrderInvoicesManager(ISitesRepository sitesRepository, IChannelsRepository channelRepository)
        {
            _sitesRepository = sitesRepository;
            _channelRepository = channelRepository;
        }

        public async Task<TotalOrderInvoices> CreateAsync(string siteCode, string channelCode, Guid totalOrderId, string totalNo, decimal totalPayMoney, decimal invoiceAmount, InvoiceStatus invoiceStatus, InvoiceType invoiceType, TaxInvoiceType taxInvoiceType, InvoiceTitleType invoiceTitleType, string title, string taxpayerNo, string openingBank, string bankAccount, string companyAddress, string companyMoblie, string remark, string email, Guid userId, string userName)
        {
            switch (invoiceTitleType)
            {
                // For a personal title, any company details the caller passed are discarded, so
                // none are stored with the invoice.
                case InvoiceTitleType.Person:
                    taxpayerNo = string.Empty;
                    openingBank = string.Empty;
                    bankAccount = string.Empty;
                    companyAddress = string.Empty;
                    companyMoblie = string.Empty;
                    break;
                case InvoiceTitleType.Company:
                    // Only taxpayerNo is required for a company title; bank, address and phone may
                    // still be empty. Any other title type falls through the switch with no
                    // checks.
                    if (taxpayerNo.IsNullOrEmpty())
                    {
                        throw new DataNotExistsErrorException("taxpayerNo");
                    }
                    break;
            }
            // Site and channel ids start as Guid.Empty here and are set by the two lookups that
            // follow. The creation time is local DateTime.Now.
            var shopTotalOrderInvoices = new TotalOrderInvoices(
                GuidGenerator.Create(),
                Guid.Empty,
                siteCode,
                 Guid.Empty,
                channelCode,
                totalOrderId,
                totalNo,
                totalPayMoney,
                invoiceAmount,
                invoiceStatus,
                invoiceType,
                taxInvoiceType,
                invoiceTitleType,
                title,
                taxpayerNo,
                openingBank,
                bankAccount,
                companyAddress,
                companyMoblie,
                remark,
                email,
                userId,
                userName, DateTime.MinValue, DateTime.Now
            );
            // The lookups run after construction, so an unknown site or channel code throws after
            // the entity exists. The exception keeps it from being returned.
            await SetSiteCodeAsync(shopTotalOrderInvoices, siteCode).ConfigureAwait(false);
            await SetChannelCodeAsync(shopTotalOrderInvoices, channelCode).ConfigureAwait(false);
            return shopTotalOrderInvoices;
        }

        /// <summary>
        /// Applies the same title-type rule as CreateAsync, then overwrites only the title,
        /// company, email and remark fields. Amounts, status, site and channel are left as they
        /// are.
        /// </summary>
        public async Task UpdateAsync(TotalOrderInvoices totalOrderInvoices, InvoiceTitleType invoiceTitleType,
            string title,
            string taxpayerNo,
            string openingBank,
            string bankAccount, string companyAddress, string companyMoblie, string remark, string email)
        {
            switch (invoiceTitleType)
            {
                case InvoiceTitleType.Person:
                    taxpayerNo = string.Empty;
                    openingBank = string.Empty;
                    bankAccount = string.Empty;
                    companyAddress = string.Empty;
                    companyMoblie = string.Empty;
                    break;
                case InvoiceTitleType.Company:
                    if (taxpayerNo.IsNullOrEmpty())
                    {
                        throw new DataNotExistsErrorException("taxpayerNo");
                    }
                    break;
            }

            // Title, remark and email are written as given for either title type. Only the company
            // fields are blanked for a personal title.
            totalOrderInvoices.InvoiceTitleType = invoiceTitleType;
            totalOrderInvoices.Title = title;
            totalOrderInvoices.TaxpayerNo = taxpayerNo;
            totalOrderInvoices.OpeningBank = openingBank;
            totalOrderInvoices.BankAccount = bankAccount;
            totalOrderInvoices.CompanyAddress = companyAddress;
            totalOrderInvoices.CompanyMoblie = companyMoblie;

            totalOrderInvoices.Email = email;
            totalOrderInvoices.Remark = remark;
        }

        private async Task SetSiteCodeAsync(TotalOrderInvoices totalOrderInvoices, string siteCode)
        {
            // An unknown code throws DataNotExistsErrorException naming "site", so the invoice is
            // never left with an unresolved site id.
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null)
            {
                throw new DataNotExistsErrorException("site");
            }
            // Both the id and the code are copied from the found record.
            totalOrderInvoices.SiteId = site.Id;
            totalOrderInvoices.SiteCode = site.Code;
        }

        private async Task SetChannelCodeAsync(TotalOrderInvoices totalOrderInvoices, string channelCode)
        {
            var channel = await _channelRepository.FindAsync(x => x.Code == channelCode).ConfigureAwait(false);
            if (channel == null)
            {
                // Same rule as the site lookup: a missing channel throws rather than leaving
                // ChannelId empty.
                throw new DataNotExistsErrorException("channel");
            }
            totalOrderInvoices.ChannelId = channel.Id;
            totalOrderInvoices.ChannelCode = channel.Code;
        }

        /// <summary>
        /// Sets the status without looking at the current one, so any transition is accepted.
        /// </summary>
        public async Task UpdateInvoiceStatus(TotalOrderInvoices totalOrderInvoices, InvoiceStatus invoiceStatus)
        {
            totalOrderInvoices.InvoiceStatus = invoiceStatus;
        }
    }
}
