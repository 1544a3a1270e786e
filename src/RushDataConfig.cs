using UnityEngine;

/// <summary>
/// Asset holding tuning values edited in the Inspector. RushDataControl loads it from
/// Resources/DataConfig/RushDataConfig.
/// </summary>
[System.Serializable]
public class RushDataConfig : ScriptableObject {

    /// <summary>
    /// Player速度
    /// </summary>
    public float speed;

    /// <summary>
    /// Camera横移动
    /// </summary>
    public float camera_sideway;

    /// <summary>
    /// Camera前后移动
    /// </summary>
    public float camera_distance;

    /// <summary>
    /// Camera角度
    /// </summary>
    public float camera_angle;

    /// <summary>
    /// Camera上下移动
    /// </summary>
    public float camera_distance_up;

    /// <summary>
    /// Camera相机跟随速度
    /// </summary>
    public float camera_speed;

    /// <summary>
    /// Camera相机跟随延时
    /// </summary>
    public float camera_delay;

    /// <summary>
    /// Player横向移动速度
    /// </summary>
    public float sideway_speed;

    /// <summary>
    /// Player加速上限时间
    /// </summary>
    public float speed_up_time;

    /// <summary>
    /// Player加速速度
    /// </summary>
    public float speed_up_speed;

    /// <summary>
    /// Player最高速度上限
    /// </summary>
    public float speed_up_top;

    /// <summary>
    /// Player滚动速度
    /// </summary>
    public float speed_rotational;

    /// <summary>
    /// Player人物位置纵向位置调整参数
    /// </summary>
    public float object_position_Up;

    public float object_position_forward;

    public float time_end_fadein;
    public float time_end_fadewait;
    public float time_end_fadeout;

    public  float camera_glow11_1;
    public float camera_glow11_2;
    public float camera_glow11_3;

}
