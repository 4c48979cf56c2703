namespace MouseJ {
    public static class ExcelUtil {
        /// <summary>
        /// One header for each value of a row that Serializer.FillExcelRow writes, in that order.
        /// </summary>
        public static readonly string[] Headers = {
            "Colony No.", "Sex", "DOB", "Project", "Genotype", "Cage #", "Age", "Fur", "Weanling", "Notes",
            "Last Mating Date", "Last Weight", "QC", "Last ID", "Dad", "Mom", "Sac Date", "Sac Reason"
        };
    }
}
