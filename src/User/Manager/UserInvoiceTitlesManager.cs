/*
 * Creates and edits a user's invoice titles. Three rules hold within each scope of one user,
 * invoice title type and tax invoice type: a title appears once, a taxpayer number appears once,
 * and only one entry is marked default. CreateAsync and UpdateAsync shape the fields by title
 * type: personal titles clear company details, and company titles require a taxpayer number. They
 * then call the private setters, which query the repository for conflicts. SetDefaultTitle saves
 * the demoted former defaults at once, but the entity being created or updated is left for the
 * caller to save.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Common.Enum.Invoice;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.User.Manager;

/// <summary>
/// 用户开票抬头管理器
/// </summary>
public class UserInvoiceTitlesManager : CustomDomainService
{
    /// <summary>
    /// Resolves the site code when a title is created.
    /// </summary>
    private readonly ISitesRepository _sitesRepository;
    /// <summary>
    /// Queried for conflicting titles, taxpayer numbers and defaults. It also saves the titles
    /// demoted from default.
    /// </summary>
    private readonly IUserInvoiceTitlesRepository _userInvoiceTitlesRepository;
    /// <summary>
    /// 用户开票抬头管理器构造函数
    /// </summary>
    /// <param name="sitesRepository"></param>
    /// <param name="userInvoiceTitlesRepository"></param>
    public UserInvoiceTitlesManager(
        ISitesRepository sitesRepository,
        IUserInvoiceTitlesRepository userInvoiceTitlesRepository)
    {
        _sitesRepository = sitesRepository;
        _userInvoiceTitlesRepository = userInvoiceTitlesRepository;
    }

    /// <summary>
    /// 创建用户开票抬头
    /// </summary>
    /// <param name="siteCode"></param>
    /// <param name="userId"></param>
    /// <param name="taxInvoiceType"></param>
    /// <param name="invoiceTitleType"></param>
    /// <param name="title"></param>
    /// <param name="taxpayerNo"></param>
    /// <param name="openingBank"></param>
    /// <param name="bankAccount"></param>
    /// <param name="companyAddress"></param>
    /// <param name="companyMoblie"></param>
    /// <param name="isDefault"></param>
    /// <exception cref="DataNotExistsErrorException"></exception>
    public async Task<UserInvoiceTitles> CreateAsync(
        string siteCode,
        Guid userId,
        TaxInvoiceType taxInvoiceType,
        InvoiceTitleType invoiceTitleType,
        string title,
        string taxpayerNo,
        string openingBank,
        string bankAccount,
        string companyAddress,
        string companyMoblie,
        bool isDefault)
    {
        // Normalises the details by title type before construction. Any other enum value matches
        // neither case and keeps the caller's values.
        switch (invoiceTitleType)
        {
            case InvoiceTitleType.Personal:
                // Personal titles never keep company details, even when the caller supplied them.
                taxpayerNo = string.Empty;
                openingBank = string.Empty;
                bankAccount = string.Empty;
                companyAddress = string.Empty;
                companyMoblie = string.Empty;
                break;
            case InvoiceTitleType.Company:
                // A company title must carry a taxpayer number. A null or empty one throws
                // DataNotExistsErrorException before the site lookup.
                if (taxpayerNo.IsNullOrEmpty())
                {
                    throw new DataNotExistsErrorException(nameof(taxpayerNo));
                }

                break;
        }
        // Title and taxpayer number start empty and IsDefault starts false, so the setters below
        // fill them and each value passes its duplicate check. UserId and both type fields must
        // already be set here because those checks read them.
        var userInvoiceTitles = new UserInvoiceTitles(GuidGenerator.Create(), Guid.Empty, siteCode, userId, taxInvoiceType, invoiceTitleType, string.Empty, string.Empty, openingBank, bankAccount, companyAddress, companyMoblie, false, DateTime.Now);

        // Replaces the empty site Id with the resolved site's Id and Code, or throws if the code
        // is unknown.
        await SetSiteCodeAsync(userInvoiceTitles, siteCode).ConfigureAwait(false);
        await SetTitle(userInvoiceTitles, title).ConfigureAwait(false);
        // Only company titles record the taxpayer number. For other types the constructor's empty
        // value remains.
        if (userInvoiceTitles.InvoiceTitleType == InvoiceTitleType.Company)
        {
            await SetTaxpayerNo(userInvoiceTitles, taxpayerNo).ConfigureAwait(false);
        }

        // Runs last, so if an earlier check throws, no existing default has yet been demoted in
        // the repository.
        await SetDefaultTitle(userInvoiceTitles, isDefault).ConfigureAwait(false);

        return userInvoiceTitles;
    }
    /// <summary>
    /// 更新用户开票抬头
    /// </summary>
    /// <param name="userInvoiceTitles"></param>
    /// <param name="invoiceTitleType"></param>
    /// <param name="title"></param>
    /// <param name="taxpayerNo"></param>
    /// <param name="openingBank"></param>
    /// <param name="bankAccount"></param>
    /// <param name="companyAddress"></param>
    /// <param name="companyMoblie"></param>
    /// <param name="isDefault"></param>
    /// <exception cref="DataNotExistsErrorException"></exception>
    public async Task UpdateAsync(
        UserInvoiceTitles userInvoiceTitles,
        InvoiceTitleType invoiceTitleType,
        string title,
        string taxpayerNo,
        string openingBank,
        string bankAccount,
        string companyAddress,
        string companyMoblie,
        bool isDefault)
    {
        // The type is assigned first because SetTitle and SetDefaultTitle scope their queries by
        // the entity's current InvoiceTitleType.
        userInvoiceTitles.InvoiceTitleType = invoiceTitleType;
        await SetTitle(userInvoiceTitles, title).ConfigureAwait(false);

        // When isDefault is true, this demotes the other defaults in the new type's scope.
        await SetDefaultTitle(userInvoiceTitles, isDefault).ConfigureAwait(false);

        switch (invoiceTitleType)
        {
            case InvoiceTitleType.Personal:
                // Switching to personal clears every company detail on the entity.
                userInvoiceTitles.TaxpayerNo = string.Empty;
                userInvoiceTitles.OpeningBank = string.Empty;
                userInvoiceTitles.BankAccount = string.Empty;
                userInvoiceTitles.CompanyAddress = string.Empty;
                userInvoiceTitles.CompanyMoblie = string.Empty;
                break;
            case InvoiceTitleType.Company:
                // Company titles need a taxpayer number. SetTaxpayerNo then checks that no other
                // title of this user in the same scope uses it.
                if (taxpayerNo.IsNullOrEmpty())
                {
                    throw new DataNotExistsErrorException(nameof(taxpayerNo));
                }

                await SetTaxpayerNo(userInvoiceTitles, taxpayerNo).ConfigureAwait(false);

                // Bank, address and phone details are taken as given, with no checks here.
                userInvoiceTitles.OpeningBank = openingBank;
                userInvoiceTitles.BankAccount = bankAccount;
                userInvoiceTitles.CompanyAddress = companyAddress;
                userInvoiceTitles.CompanyMoblie = companyMoblie;
                break;
        }
    }
    /// <summary>
    /// 设置用户开票站点Code
    /// </summary>
    /// <param name="userInvoiceTitles"></param>
    /// <param name="siteCode"></param>
    private async Task SetSiteCodeAsync(UserInvoiceTitles userInvoiceTitles, string siteCode)
    {
        // An unknown code throws DataNotExistsErrorException, and the site fields stay as
        // constructed.
        var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
        if (site is null)
        {
            throw new DataNotExistsErrorException(nameof(site));
        }

        userInvoiceTitles.SiteId = site.Id;
        userInvoiceTitles.SiteCode = site.Code;
    }

    /// <summary>
    /// 设置用户开票抬头
    /// </summary>
    /// <param name="userInvoiceTitles"></param>
    /// <param name="title"></param>
    private async Task SetTitle(UserInvoiceTitles userInvoiceTitles, string title)
    {
        // Excludes the entity itself by Id, so keeping an unchanged title on update is not a
        // conflict, and a new entity's fresh Guid matches nothing. Because the scope includes both
        // types, a user with a personal title A can still add a company title A, or an A under
        // another tax invoice type.
        var checkUserInvoiceTitles = (await _userInvoiceTitlesRepository.GetQueryableAsync().ConfigureAwait(false)).FirstOrDefault(x => x.Id != userInvoiceTitles.Id
        && x.Title == title
        && x.UserId == userInvoiceTitles.UserId
        && x.InvoiceTitleType == userInvoiceTitles.InvoiceTitleType
        && x.TaxInvoiceType == userInvoiceTitles.TaxInvoiceType);

        if (checkUserInvoiceTitles != null)
        {
            throw new DataAlreadyExistsErrorException(nameof(checkUserInvoiceTitles));
        }

        userInvoiceTitles.Title = title;
    }

    /// <summary>
    /// 设置用户开票纳税号
    /// </summary>
    /// <param name="userInvoiceTitles"></param>
    /// <param name="taxpayerNo"></param>
    private async Task SetTaxpayerNo(UserInvoiceTitles userInvoiceTitles, string taxpayerNo)
    {
        // Same self-excluding scope as SetTitle, but keyed on the taxpayer number instead of the
        // title.
        var checkUserInvoiceTitles = (await _userInvoiceTitlesRepository.GetQueryableAsync().ConfigureAwait(false)).FirstOrDefault(x => x.Id != userInvoiceTitles.Id
        && x.TaxpayerNo == taxpayerNo
        && x.UserId == userInvoiceTitles.UserId
        && x.InvoiceTitleType == userInvoiceTitles.InvoiceTitleType
        && x.TaxInvoiceType == userInvoiceTitles.TaxInvoiceType);

        if (checkUserInvoiceTitles is not null)
        {
            throw new DataAlreadyExistsErrorException(nameof(checkUserInvoiceTitles));
        }

        userInvoiceTitles.TaxpayerNo = taxpayerNo;
    }

    /// <summary>
    /// 设置是否为默认抬头
    /// </summary>
    /// <param name="userInvoiceTitles"></param>
    /// <param name="isDefault"></param>
    public async Task SetDefaultTitle(UserInvoiceTitles userInvoiceTitles, bool isDefault)
    {
        // Clearing the flag needs no query. Setting it demotes every other default of the same
        // user, title type and tax invoice type.
        if (isDefault)
        {
            var checkUserInvoiceTitles = (await _userInvoiceTitlesRepository.GetQueryableAsync()
                .ConfigureAwait(false))
                .Where(x => x.Id != userInvoiceTitles.Id
                    && x.UserId == userInvoiceTitles.UserId
                    && x.IsDefault == true
                    && x.InvoiceTitleType == userInvoiceTitles.InvoiceTitleType
                    && x.TaxInvoiceType == userInvoiceTitles.TaxInvoiceType).ToList();

            if (checkUserInvoiceTitles.Any())
            {
                foreach (var item in checkUserInvoiceTitles)
                {
                    await UpdateIsDefault(item, false).ConfigureAwait(false);
                }

                // Demoted entries are written at once. The entity passed in is not, and the caller
                // must save it.
                await _userInvoiceTitlesRepository.UpdateManyAsync(checkUserInvoiceTitles).ConfigureAwait(false);
            }
        }

        // Set after any demotion, for both true and false.
        userInvoiceTitles.IsDefault = isDefault;
    }

    /// <summary>
    /// Only changes the flag in memory. SetDefaultTitle saves the whole batch.
    /// </summary>
    private async Task UpdateIsDefault(UserInvoiceTitles userInvoiceTitles, bool isDefault)
    {
        userInvoiceTitles.IsDefault = isDefault;
    }
}
