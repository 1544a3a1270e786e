/*
 * Loads the RushDataConfig asset from Resources on Awake and exposes it through the static
 * instance set there.
 */
using UnityEngine;

public class RushDataControl : MonoBehaviour {

    public static RushDataControl instance = null;

    public string path = "DataConfig/RushDataConfig";
    private RushDataConfig m_rushDataConfig;
    public RushDataConfig RushDataConfig { get { return m_rushDataConfig; } }

    void Awake()
    {
        this.m_rushDataConfig = Resources.Load(path) as RushDataConfig;
        instance = this;
    }

}
