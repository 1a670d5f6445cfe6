/*
 * Builds and edits EquityCardExchange records, each tied to a mobile number, a site, an equity
 * card and an inviter. CreateAsync first refuses a mobile number that is already on any record. It
 * then constructs the entity with a placeholder site id and empty names, and resolves the site,
 * status, card and inviter in that order; any of these steps can throw before the object is
 * returned. The other public setters let a caller change one part of an existing record, using the
 * same lookups. SetMobile repeats the uniqueness check but skips the record itself. Nothing here
 * saves the entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;

using Volo.Abp;
using QuaviNia.XTime.Shop.Exceptions;
using QuaviNia.XTime.Shop.User;
using QuaviNia.XTime.Shop.Enum;
using QuaviNia.XTime.Shop.Marketing.Interface;
using QuaviNia.XTime.Site.Site;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class EquityCardExchangeManager : CustomDomainService
    {
        private readonly ISitesRepository _sitesRepository;
        private readonly IUsersRepository _usersRepository;
        private readonly IEquityCardsRepository _equityCardsRepository;
        private readonly IEquityCardExchangeRepository _equityCardExchangeRepository;
        private readonly IEquityCardDistributionUserLevelsRepository _cardDistributionUserLevelsRepository;

        public EquityCardExchangeManager(
            ISitesRepository sitesRepository
            , IUsersRepository usersRepository
            , IEquityCardsRepository equityCardsRepository
            , IEquityCardExchangeRepository equityCardExchangeRepository
            , IEquityCardDistributionUserLevelsRepository cardDistributionUserLevelsRepository)
        {
            this._sitesRepository = sitesRepository;
            this._usersRepository = usersRepository;
            this._equityCardsRepository = equityCardsRepository;
            this._equityCardExchangeRepository = equityCardExchangeRepository;
            this._cardDistributionUserLevelsRepository = cardDistributionUserLevelsRepository;
        }

        /// <summary>
        /// The mobile pattern accepts 11 digits that start with 1 and have a second digit from 3 to
        /// 9, for example 13812345678. The body of this method does not evaluate the pattern
        /// itself.
        /// </summary>
        public async Task<EquityCardExchange> CreateAsync(string siteCode, [RegularExpression("^1[3456789]\\d{9}$", ErrorMessage = "{0}格式不正确")] string mobile
            , string userName
            , Guid? userId
            , Guid equityCardId
            , Guid? inviterId
            , EquityCardExchangeStatus status
            , DateTime? buyDate
            , decimal payAmount
            , Guid? recordId)
        {
            // Only one exchange is allowed per mobile number. Any existing record, whatever its
            // site or status, causes DataAlreadyExistsErrorException.
            var exchange = await _equityCardExchangeRepository.FindAsync(x => x.Mobile == mobile).ConfigureAwait(false);
            if (exchange != null)
            {
                throw new DataAlreadyExistsErrorException(nameof(exchange));
            }
            // The Guid.Empty site id and the empty card and inviter names are filled in by the
            // setters below. The userId is stored as passed, because SetUserInfo is not called
            // here.
            exchange = new EquityCardExchange(GuidGenerator.Create()
                , Guid.Empty
                , siteCode
                , mobile
                , userId
                , userName
                , equityCardId
                , string.Empty
                , inviterId
                , string.Empty
                , status
                , buyDate
                , payAmount
                , recordId);
            await this.SetSiteCode(exchange, siteCode).ConfigureAwait(false);
            await this.SetStatus(exchange, status).ConfigureAwait(false);
            await this.SetEquityCard(exchange, equityCardId).ConfigureAwait(false);
            // This runs even when inviterId is null. In that case the lookup matches no user and
            // the call throws, so CreateAsync only succeeds with an inviter who has a distribution
            // level record.
            await this.SetInviterInfo(exchange, inviterId).ConfigureAwait(false);
            return exchange;
        }
        internal async Task SetSiteCode([Required(ErrorMessage = "{0}不能为空。")] EquityCardExchange exchange, [Required(ErrorMessage = "{0}不能为空。")][MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")][MinLength(3, ErrorMessage = "{0}长度不能小于{1}。")] string siteCode)
        {
            // The code is trimmed for the lookup. The stored site's code and id are then copied
            // onto the exchange.
            var site = (await _sitesRepository.GetListAsync(x => x.Code == siteCode.Trim()).ConfigureAwait(false)).FirstOrDefault();
            if (site == null)
            {
                throw new DataNotExistsErrorException(nameof(site));
            }
            exchange.SiteCode = site.Code;
            exchange.SiteId = site.Id;
        }
        public async Task SetStatus([Required(ErrorMessage = "{0}不能为空。")]EquityCardExchange exchange, EquityCardExchangeStatus status)
        {
            // An unknown enum value, such as one cast from an unused integer, throws
            // ArgumentException before the status is changed.
            bool check = System.Enum.IsDefined(typeof(EquityCardExchangeStatus), status);
            if (!check)
            {
                throw new ArgumentException("未知类型", "未知类型");
            }
            exchange.Status = status;
        }
        public async Task SetEquityCard([Required(ErrorMessage = "{0}不能为空。")]EquityCardExchange exchange, Guid? equityCardId)
        {
            // A null equityCardId matches no card and throws. The card's id and name are both
            // copied so the exchange keeps the card's name.
            var card = await _equityCardsRepository.FindAsync(x => x.Id == equityCardId).ConfigureAwait(false);
            if (card == null)
            {
                throw new DataNotExistsErrorException(nameof(card));
            }
            exchange.EquityCardId = card.Id;
            exchange.EquityCardName = card.Name;
        }
        public async Task SetUserInfo([Required(ErrorMessage = "{0}不能为空。")] EquityCardExchange exchange, Guid? userId)
        {
            // Only existence is checked, and the stored id is the argument itself. A null id
            // matches no user and throws.
            var user = await _usersRepository.FindAsync(x => x.Id == userId).ConfigureAwait(false);
            if (user == null)
            {
                throw new DataNotExistsErrorException(nameof(user));
            }

            exchange.UserId = userId;
        }
        public async Task SetInviterInfo([Required(ErrorMessage = "{0}不能为空。")] EquityCardExchange exchange, Guid? inviterId)
        {
            var user = await _usersRepository.FindAsync(x => x.Id == inviterId).ConfigureAwait(false);
            if (user == null)
            {
                throw new DataNotExistsErrorException(nameof(user));
            }

            // The inviter must also have a distribution level record, so a registered user without
            // one is rejected. The id and name are written only after both checks pass.
            var level = await _cardDistributionUserLevelsRepository.FindAsync(x => x.UserId == inviterId).ConfigureAwait(false);
            if (level == null)
            {
                throw new DataNotExistsErrorException(nameof(level));
            }
            exchange.InviterId = inviterId;
            exchange.InviterName = user.Name;
        }
        public async Task SetMobile([Required(ErrorMessage = "{0}不能为空。")] EquityCardExchange exchange, [RegularExpression("^1[3456789]\\d{9}$", ErrorMessage = "{0}格式不正确")][Required(ErrorMessage = "{0}不能为空。")] string mobile)
        {
            // Excluding exchange.Id lets a record keep its own number. If another record already
            // has the number, the method throws before the mobile changes.
            var exchangeExit = await _equityCardExchangeRepository.FindAsync(x => x.Mobile == mobile && x.Id != exchange.Id).ConfigureAwait(false);
            if (exchangeExit != null)
            {
                throw new DataAlreadyExistsErrorException(nameof(exchangeExit));
            }
            exchange.Mobile = mobile;
        }
        public async Task SetExchangeInfo([Required(ErrorMessage = "{0}不能为空。")] EquityCardExchange exchange, string userName
            , DateTime? buyDate
            , decimal payAmount)
        {
            // The three fields are written with no checks, so a null userName or buyDate is stored
            // as given.
            exchange.UserName = userName;
            exchange.BuyDate = buyDate;
            exchange.PayAmount = payAmount;
        }
        public async Task SetRecordId([Required(ErrorMessage = "{0}不能为空。")] EquityCardExchange exchange, Guid? recordId)
        {
            exchange.RecordId = recordId;
        }
    }
}
