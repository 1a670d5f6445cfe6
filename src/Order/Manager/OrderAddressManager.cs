/*
 * Builds and edits the delivery address attached to an order. CreateAsync resolves the site by its
 * code and the user's saved address, then copies the address fields and the given sale status into
 * a new OrderAddresses. UpdateAsync overwrites those same fields on an existing one. Neither
 * method calls a repository to save, so persisting the result is left to the caller.
 */
using System;
using System.Threading.Tasks;
using QuaviNia.XTime.Domain.Services;
using QuaviNia.XTime.Shop.Goods;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Order.Manager
{
    public class OrderAddressManager : CustomDomainService
    {
        private readonly IChannelsRepository _channelRepository;
        private readonly ISitesRepository _sitesRepository;
        private readonly IGoodsRepository _goodsRepository;
        private readonly IGoodsSkuRepository _goodsSkuRepository;
        private readonly IUserAddressesRepository _userAddressesRepository;

        public OrderAddressManager(IChannelsRepository channelRepository, ISitesRepository sitesRepository, IGoodsRepository goodsRepository, IGoodsSkuRepository goodsSkuRepository, IUserAddressesRepository userAddressesRepository)
        {
            _channelRepository = channelRepository;
            _sitesRepository = sitesRepository;
            _goodsRepository = goodsRepository;
            _goodsSkuRepository = goodsSkuRepository;
            _userAddressesRepository = userAddressesRepository;
        }

        /// <summary>
        /// The two lookups run in sequence, site first and then address, so a bad site code throws
        /// before the address is checked. Both failures throw a plain Exception rather than a
        /// BusinessException.
        /// </summary>
        public async Task<OrderAddresses> CreateAsync(string siteCode, Guid userAddressesId, Guid orderId, SaleStatus saleStatus, Guid userId)
        {
            var site = await _sitesRepository.FindAsync(x => x.Code == siteCode).ConfigureAwait(false);
            if (site == null) throw new Exception("Site 不存在!");

            // Matching on UserId as well as Id means another user's address is treated as not found.
            var userAddresses = await _userAddressesRepository.FindAsync(x => x.Id == userAddressesId && x.UserId == userId).ConfigureAwait(false);
            if (userAddresses == null) throw new Exception("用户地址不存在");

            // The address values are copied into the new entity, so later changes to the user's
            // saved address entity do not alter this order address. The entity receives site.Id as
            // its first argument and gets no freshly generated id here.
            return new OrderAddresses(site.Id,
                                     siteCode,
                                     orderId,
                                     userAddresses.UserName,
                                     userAddresses.Address,
                                     userAddresses.Mobile,
                                     userAddresses.ProvinceId,
                                     userAddresses.CityId,
                                     userAddresses.CountyId,
                                     string.Empty,
                                     userAddresses.ProvinceName,
                                     userAddresses.CityName,
                                     userAddresses.CountyName,
                                     saleStatus);
        }

        /// <summary>
        /// Assigns every editable field unconditionally, with no validation and no await, so the
        /// returned task is already complete. Null or empty inputs are stored as given.
        /// </summary>
        public async Task UpdateAsync(OrderAddresses orderAddresses, string userName, string address, string mobile, int provinceId, int cityId, int countyId, string provinceName, string cityName, string countyName)
        {
            orderAddresses.UserName = userName;
            orderAddresses.Address = address;
            orderAddresses.Mobile = mobile;
            orderAddresses.ProvinceId = provinceId;
            orderAddresses.CityId = cityId;
            orderAddresses.CountyId = countyId;
            orderAddresses.ProvinceName = provinceName;
            orderAddresses.CityName = cityName;
            orderAddresses.CountyName = countyName;
        }
    }
}
