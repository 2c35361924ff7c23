/*
 * Source-side ("变出") variant of the target detail dialog; it reuses the base constructor and then
 * overrides TransformType and the caption.
 */
using System;

namespace WindowsApplicationMain.MerchandiseTransform
{
    /// <summary>
    /// 变幻单的原商品（变出）：同目标商品窗体，变幻类型为“变出”
    /// </summary>
    public class FormInputMerchandiseTransformOriginalDetail : FormInputMerchandiseTransformTargetDetail
    {
        public FormInputMerchandiseTransformOriginalDetail(FormInputMerchandiseTransform ISW, string TransformID, DateTime paraTransformDate, int TransformRow, int Number, int NumberRow)
            : base(ISW, TransformID, paraTransformDate, TransformRow, Number, NumberRow)
        {
            TransformType = "变出";
            Text = "原商品";
        }
    }
}
