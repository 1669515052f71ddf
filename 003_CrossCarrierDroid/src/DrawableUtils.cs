using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
    // Backgrounds and colour selectors built in code (rounded/dotted rectangles, pressed/disabled/selected states).
    public static class DrawableUtils
    {
        static readonly int[] Pressed = { Android.Resource.Attribute.StatePressed };
        static readonly int[] Selected = { Android.Resource.Attribute.StateSelected };
        static readonly int[] Disabled = { -Android.Resource.Attribute.StateEnabled };
        static readonly int[] Any = { };

        // A filled rectangle with rounded corners and a border of strokeWidth pixels.
        public static GradientDrawable GenerateSolidRectangleBackground(int fillColor, int strokeColor, int cornerRadius, int strokeWidth)
        {
            var drawable = new GradientDrawable();
            drawable.SetShape(ShapeType.Rectangle);
            drawable.SetColor(new Color(fillColor));
            drawable.SetCornerRadius(cornerRadius);
            drawable.SetStroke(strokeWidth, new Color(strokeColor));
            return drawable;
        }

        // A filled rounded rectangle with a 1 pixel border.
        public static GradientDrawable GenerateShape(int fillColor, int strokeColor, int cornerRadius)
        {
            return GenerateSolidRectangleBackground(fillColor, strokeColor, cornerRadius, 1);
        }

        // A rectangle with a dashed border (dashes of dashWidth pixels, strokeWidth thick).
        public static GradientDrawable GenerateDottedRectangleBackground(int fillColor, int strokeColor, int dashWidth, int strokeWidth)
        {
            var drawable = new GradientDrawable();
            drawable.SetShape(ShapeType.Rectangle);
            drawable.SetColor(new Color(fillColor));
            drawable.SetStroke(strokeWidth, new Color(strokeColor), dashWidth, dashWidth);
            return drawable;
        }

        public static StateListDrawable GenerateSelectorFromDrawables(Drawable normal, Drawable disabledOrPressed)
        {
            var selector = new StateListDrawable();
            selector.AddState(Disabled, disabledOrPressed);
            selector.AddState(Pressed, disabledOrPressed);
            selector.AddState(Any, normal);
            return selector;
        }

        public static StateListDrawable GenerateSelectorFromDrawables(Drawable normal, Drawable disabled, Drawable pressed)
        {
            var selector = new StateListDrawable();
            selector.AddState(Disabled, disabled);
            selector.AddState(Pressed, pressed);
            selector.AddState(Any, normal);
            return selector;
        }

        public static StateListDrawable GenerateSelectorFromDrawablesForSelectedOnly(Drawable notSelected, Drawable selected)
        {
            var selector = new StateListDrawable();
            selector.AddState(Selected, selected);
            selector.AddState(Any, notSelected);
            return selector;
        }

        // Normal and pressed rectangles (fill and border colours), square corners.
        public static StateListDrawable GenerateSelectorDrawableFromColors(int normalColor, int pressedColor, int normalStrokeColor, int pressedStrokeColor, int strokeWidth = 0)
        {
            return GenerateSelectorFromDrawables(GenerateSolidRectangleBackground(normalColor, normalStrokeColor, 0, strokeWidth),
                GenerateSolidRectangleBackground(normalColor, normalStrokeColor, 0, strokeWidth),
                GenerateSolidRectangleBackground(pressedColor, pressedStrokeColor, 0, strokeWidth));
        }

        // Normal, pressed and disabled rectangles (fill colours, then border colours).
        public static StateListDrawable GenerateSelectorDrawableFromColors(int normalColor, int pressedColor, int disabledColor,
            int normalStrokeColor, int pressedStrokeColor, int disabledStrokeColor, int strokeWidth)
        {
            return GenerateSelectorFromDrawables(GenerateSolidRectangleBackground(normalColor, normalStrokeColor, 0, strokeWidth),
                GenerateSolidRectangleBackground(disabledColor, disabledStrokeColor, 0, strokeWidth),
                GenerateSolidRectangleBackground(pressedColor, pressedStrokeColor, 0, strokeWidth));
        }

        // Text colours: enabled, and disabled.
        public static ColorStateList GenerateTextSelectorFromColors(int enabledColor, int disabledColor)
        {
            return new ColorStateList(new[] { Disabled, Any }, new[] { disabledColor, enabledColor });
        }

        // Text colours of the bottom tabs: the selected tab in the brand's colour.
        public static ColorStateList GenerateTextSelectorFromColorsForBottomTabs(int normalColor, int selectedColor)
        {
            return new ColorStateList(new[] { Selected, Any }, new[] { selectedColor, normalColor });
        }
    }
}
