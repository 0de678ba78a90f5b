namespace LANTAVAN.Server
{
    public static class Constants
    {
        /// <summary>
        /// What a server call reports when it has not answered within its time-out.
        /// </summary>
        public static readonly ServerResult TIME_OUT_RESULT = new ServerResult { isSuccessful = false, statusCode = 408, error = "Timed out" };

        /// <summary>
        /// The restaurant a new player starts with, one product per slot: theme, floor, windows,
        /// lights, tables, foreground, background, feature and maitre d'.
        /// </summary>
        public static readonly string[] INTIAL_RESTAURANT_CONFIGURATION =
        {
            "hb.r.thm.t0", "hb.r.flr.t0", "hb.r.wnd.t0", "hb.r.lgt.t0", "hb.r.tbl.t0",
            "hb.r.fg.t0", "hb.r.bg.t0", "hb.r.ftr.empty", "hb.r.prp.md.t1.a"
        };
    }
}
