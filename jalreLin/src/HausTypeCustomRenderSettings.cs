using System;
using System.Collections.Generic;
using System.Drawing;
using EGIS.ShapeFileLib;

namespace jalreLin
{
    /// <summary>
    /// Colours each building of a layer by the value of one of its fields (for GWR the listing
    /// flag H_UPD) from the given table of values and colours; any other value keeps the layer's
    /// fill colour.
    /// </summary>
    public class HausTypeCustomRenderSettings : ICustomRenderSettings
    {
        private readonly RenderSettings renderSettings;
        private readonly int fieldIndex;
        private readonly Dictionary<string, Color> colors;

        public HausTypeCustomRenderSettings(RenderSettings renderSettings, string fieldName, Dictionary<string, Color> colors)
        {
            this.renderSettings = renderSettings;
            this.fieldIndex = Array.IndexOf(renderSettings.DbfReader.GetFieldNames(), fieldName);
            this.colors = colors;
        }

        public Color GetRecordFillColor(int recordNumber)
        {
            string value = renderSettings.DbfReader.GetFields(recordNumber)[fieldIndex].Trim();
            return colors.TryGetValue(value, out Color color) ? color : renderSettings.FillColor;
        }
    }
}
