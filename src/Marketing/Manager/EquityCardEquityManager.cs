/*
 * Turns one equity card id and a list of equity ids into unsaved link objects, one for each id, in
 * list order. Duplicate ids give duplicate links, and an empty list gives an empty result.
 */
using System;
using System.Collections.Generic;
using QuaviNia.XTime.Domain.Services;

namespace QuaviNia.XTime.Shop.Marketing.Manager
{
    public class EquityCardEquityManager : CustomDomainService
    {
        public List<EquityCardEquity> CreateAsync(Guid equityCardId,List<Guid>equityIds)
        {
            var list = new List<EquityCardEquity>();
            if(equityIds.Count > 0) {
                foreach (var item in equityIds) { 
                    list.Add(new EquityCardEquity(equityCardId, item));
                }
            }
            return list;
        }
    }
}
