using UnityEngine;
/// <summary>
/// 多个材质球的色度管理
/// </summary>
public class MatColorManager : MonoBehaviour
{
}
