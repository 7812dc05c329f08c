/*
 * Enumerates the program components that can be named as the source of log output.
 */
using System.Management;

using PAProgramAccess;

using DatFile;
using HistoricalDataFile;


namespace SyreZa
{
    public enum LoggerSource
    {

        HPPA_Application,
        HPPA_Service,
        HPPA_Dat,
        HPPA_Tile,
        HPWA_Service,
        HPWA_Application,
        HPWA_Console,
        HPWA_MobilityCenterTileLink,
        HPPA_HistoricalDatGen,
        HPPA_HistoricalDatViewer
    }
}
