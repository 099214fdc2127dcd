/*
 * Holds a branch name and code with seven fixed camera string slots, Camera_1 to Camera_7; there
 * is no slot for an eighth camera.
 */
namespace TormeTo.ViewModel
{
    public class TPSVerify
    {
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string Camera_1 { get; set; }
        public string Camera_2 { get; set; }
        public string Camera_3 { get; set; }
        public string Camera_4 { get; set; }
        public string Camera_5 { get; set; }
        public string Camera_6 { get; set; }
        public string Camera_7 { get; set; }
    }
}
