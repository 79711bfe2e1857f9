using Sunny.UI;

namespace Obsalin;

public partial class FrmYalwaComPaSetting : UIEditForm
{
}
