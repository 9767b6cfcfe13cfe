namespace IxdeRia.Core{public static class RoundedCornerMixin{public static void SetCornerRadius(this RoundedCorner aTarget,float aValue){aTarget.CornerRadius=aValue;}} }
