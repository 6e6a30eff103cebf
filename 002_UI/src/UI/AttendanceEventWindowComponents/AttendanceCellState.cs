/*
 * Attendance cell states in order: before checking (0), checking (1), after checking (2).
 */
namespace UI.AttendanceEventWindowComponents
{
    public enum AttendanceCellState
    {
        BeforeCheckingAttendance,
        CheckingAttendance,
        AfterAttendanceChecked,
    }
}
