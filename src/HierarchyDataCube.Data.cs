using ScanNTagApplication.Forms;

namespace ScanNTagApplication
{
    public partial class HierarchyDataCube
    {
    }
}
