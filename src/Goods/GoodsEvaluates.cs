/*
 * Persisted review of one SKU from one order by one user. It stores the reviewer name and avatar
 * next to the ids, along with text and images, four decimal scores, an optional appended follow-up
 * with its own date, and type and status enums. It is tenant-scoped, not soft-deletable, and all
 * properties are public.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Shop.Enum;

namespace QuaviNia.XTime.Shop.Goods;
public class GoodsEvaluates : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public Guid SiteId { get; set; }
    public Guid UserId {  get; set; }
    [MaxLength(100)]
    public string UserName { get; set; }
    [MaxLength(500)]
    public string UserAvator { get; set; }
    public Guid GoodsId { get; set; }
    public Guid SKUId { get; set; }
    [MaxLength(200)]
    public string SKUName { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal SKUPrice { get; set; }
    [MaxLength(500)]
    public string SKUThumb {  get; set; }
    public Guid OrderId {  get; set; }
    [MaxLength(50)]
    public string OrderNumber {  get; set; }
    [MaxLength(500)]
    public string Content { get; set; }
    public string Explain { get; set; }
    [MaxLength(500)]
    public string Images { get; set; }
    public bool IsAnonymous { get; set; }
    /// <summary>
    /// The score properties have no column type attribute, so their decimal precision is left to
    /// the provider's default mapping.
    /// </summary>
    public decimal Scores { get; set; }
    public decimal DescriptionScores { get; set; }
    public decimal ServiceScores { get; set; }
    public decimal DeliveryScores { get; set; }
    [MaxLength(500)]
    public string AppendContent {  get; set; }
    public string AppendImages {  get; set; }
    [MaxLength(500)]
    public string AppendExplain {  get;set; }
    public EvaluateType Type { get; set; }
    public Status Status { get; set; }
    public DateTime CreateDate { get; set; }
    /// <summary>
    /// AppendCreateDate is not nullable, so a review with no follow-up still holds a DateTime, the
    /// type default unless set.
    /// </summary>
    public DateTime AppendCreateDate {  get; set; }
}
