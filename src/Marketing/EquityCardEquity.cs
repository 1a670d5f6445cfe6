/*
 * Join entity that pairs an equity card with one of its rights. The two ids together form the key,
 * and there is no tenant or soft-delete handling.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Shop.Marketing
{
    /// <summary>
    /// 卡权益与权益中间表
    /// </summary>
    public class EquityCardEquity : Entity
    {
        /// <summary>
        /// 卡权益 Id
        /// </summary> 
        public Guid EquityCardId { get; internal set; }

        /// <summary>
        /// 权益 id
        /// </summary> 
        public Guid EquityId { get; internal set; }

        /// <summary>
        /// The pair (EquityCardId, EquityId) is the composite key. Linking the same right to the
        /// same card twice therefore gives the same entity.
        /// </summary>
        public override object[] GetKeys()
        {
            return new object[] { EquityCardId, EquityId };
        }

        protected EquityCardEquity() { }

        internal EquityCardEquity(Guid equityCardId, Guid equityId)
        {
            EquityCardId = equityCardId;
            EquityId = equityId;
        }
    }
}
