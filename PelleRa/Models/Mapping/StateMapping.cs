/*
 * Enum of states, districts and territories, numbered in declaration order from Alabama = 1, each
 * member one more than the one before: Alaska is 2, California 6, District_of_Columbia 10, Wyoming
 * 56.
 */
namespace PelleRa.Models.Mapping
{
    public enum StateMapping
    {
        /// <summary>
        /// No member is 0, so default(StateMapping) has no name. Inserting a member mid-list
        /// renumbers everything after it.
        /// </summary>
        Alabama = 1,
        Alaska,
        American,
        Arizona,
        Arkansas,
        California,
        Colorado,
        Connecticut,
        Delaware,
        District_of_Columbia,
        Florida,
        Georgia,
        Guam,
        Hawaii,
        Idaho,
        Illinois,
        Indiana,
        Iowa,
        Kansas,
        Kentucky,
        Louisiana,
        Maine,
        Maryland,
        Massachusetts,
        Michigan,
        Minnesota,
        Mississippi,
        Missouri,
        Montana,
        Nebraska,
        Nevada,
        New_Hampshire,
        New_Jersey,
        New_Mexico,
        New_York,
        North_Carolina,
        North_Dakota,
        Northern_Marianas_Islands,
        Ohio,
        Oklahoma,
        Oregon,
        Pennsylvania,
        Puerto_Rico,
        Rhode_Island,
        South_Carolina,
        South_Dakota,
        Tennessee,
        Texas,
        Utah,
        Vermont,
        Virginia,
        Virgin_Islands,
        Washington,
        West_Virginia,
        Wisconsin,
        Wyoming
    }
}
