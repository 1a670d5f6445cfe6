/*
 * Creates and updates Supplier entities in memory, looking up the site by its code and keeping
 * supplier codes unique within a site. CreateAsync builds a supplier with an empty code and then
 * calls SetCode, and UpdateAsync also sends the code through SetCode, so every code assigned here
 * is trimmed and checked. Neither method inserts or updates through a repository.
 */
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Shop.Supplier.Manager;
public class SupplierManager : CustomDomainService
{
    private readonly ISitesRepository _sitesRepository;
    private readonly ISupplierRepository _supplierRepository;
    public SupplierManager(ISitesRepository sitesRepository, ISupplierRepository supplierRepository)
    {
        _sitesRepository = sitesRepository;
        _supplierRepository = supplierRepository;
    }

    public async Task<Supplier> CreateAsync(
        string siteCode,
        string name,
        string synopsis,
        string code,
        int provinceId,
        int cityId,
        int countyId,
        string address,
        string userName,
        string userMobile,
        string userEmail,
        int sort,
        Status status,
        SupplierType supplierType)
    {
        // Loads every site with a matching code and takes the first one; an unknown code throws a
        // plain Exception.
        var siteModel = (await _sitesRepository.GetListAsync(x => x.Code == siteCode).ConfigureAwait(false)).FirstOrDefault();
        if (siteModel is null)
            throw new Exception("SiteCode不存在！");

        // Code starts as string.Empty because SetCode assigns it after the uniqueness check; the
        // site id and code are copied from the loaded site.
        var newModel = new Supplier(GuidGenerator.Create(),
            siteModel.Id,
            siteModel.Code,
            name,
            synopsis,
            string.Empty,
            provinceId,
            cityId,
            countyId,
            address,
            userName,
            userMobile,
            userEmail,
            sort,
            status,
            supplierType);

        // The new id matches no stored supplier, so the call fails only when another supplier in
        // this site already has the same trimmed code.
        await SetCode(newModel, code, siteCode).ConfigureAwait(false);
        return newModel;
    }

    /// <summary>
    /// 修改
    /// </summary>
    /// <param name="supplier"></param>
    public async Task UpdateAsync(Supplier supplier,
       string name,
       string synopsis,
       string code,
       int provinceId,
       int cityId,
       int countyId,
       string address,
       string userName,
       string userMobile,
       string userEmail,
       int sort,
       Status status,
       SupplierType supplierType)
    {
        supplier.Name = name;
        supplier.Synopsis = synopsis;
        // If SetCode throws on a duplicate, Name and Synopsis have already changed while the
        // fields after this line keep their old values.
        await SetCode(supplier, code, supplier.SiteCode).ConfigureAwait(false);
        supplier.ProvinceId = provinceId;
        supplier.CityId = cityId;
        supplier.CountyId = countyId;
        supplier.Address = address;
        supplier.UserName = userName;
        supplier.UserMobile = userMobile;
        supplier.UserEmail = userEmail;
        supplier.Sort = sort;
        supplier.Status = status;
        supplier.SupplierType = supplierType;
    }
    /// <summary>
    /// 检查编码是否已经被使用，如果已经存在并且不是同一个实体，将被视为无效。
    /// </summary>
    /// <param name="supplier"></param>
    /// <param name="code"></param>
    /// <param name="siteCode"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public async Task SetCode(Supplier supplier, string code, string siteCode)
    {
        // The code is trimmed for the lookup and stored trimmed, so " A1" is saved as "A1".
        var model = (await _supplierRepository.GetQueryableAsync().ConfigureAwait(false)).FirstOrDefault(x => x.Code == code.Trim() && x.SiteCode == siteCode);
        // A match with the same Id means the supplier already holds this code, such as an update
        // that keeps its code, so that case is allowed.
        if (model != null && model.Id != supplier.Id)
        {
            // nameof(code) gives the literal "code", so the message names the parameter, not the
            // duplicate value.
            throw new Exception(string.Format("{0}已经存在。", nameof(code)));
        }
        supplier.Code = code.Trim();
    }
}
