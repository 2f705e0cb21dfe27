using System.Collections.Generic;

/// <summary>
/// Drives its attached machines: each drive calls onDrived on every machine that is active.
/// </summary>
public class Motor
{
	private static Motor g_defaultMotor;

	private readonly List<IMotivated> m_machines = new List<IMotivated>();

	public static Motor DefaultMotor
	{
		get
		{
			if (g_defaultMotor == null)
			{
				g_defaultMotor = new Motor();
			}
			return g_defaultMotor;
		}
	}

	public void attachMachine(IMotivated machine)
	{
		if (machine != null && !m_machines.Contains(machine))
		{
			m_machines.Add(machine);
		}
	}

	public void detachMachine(IMotivated machine)
	{
		m_machines.Remove(machine);
	}

	public void drive()
	{
		foreach (IMotivated machine in m_machines.ToArray())
		{
			if (machine.isActive())
			{
				machine.onDrived();
			}
		}
	}
}
