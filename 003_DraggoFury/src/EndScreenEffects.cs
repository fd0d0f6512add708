/*
 * Emits short-lived Star particles on a circle centred at OriginX/OriginY and fades them on each
 * Update. A new particle appears once more than 0.07 seconds of TimeManager time have passed since
 * the last one, or at once when none are alive. Each live particle loses Speed alpha per call
 * until its Life check removes and destroys it. Particles must be assigned before the first
 * Update.
 */
using System;
using System.Collections.Generic;

using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;

internal sealed class EndScreenEffects
{
    private float theta = 0;

    public float OriginX;

    public float OriginY;


    private float Speed = 0.033333335f;

    public PositionedObjectList<Star> Particles;

    public Star LastParticle;

    public Layer ParticleLayer;
    public int Radius = 30;
    private double lastParticleEmission;

    private List<Star> _particles = new List<Star>();

    private bool yinAndYang = false;

    public void Update()
    {
        if (TimeManager.CurrentTime - lastParticleEmission > 0.07 || _particles.Count == 0)
        {
            var particle = new Star();
            Particles.Add(particle);
            particle.Detach();
            particle.Life = 1;
            particle.GetVisual().PixelSize = 0.35f;
            particle.Z = 15f;
            particle.GetVisual().Z = particle.Z;

            _particles.Add(particle);
            // Places the particle on a circle of Radius: with theta 0 and Radius 30 it sits 30
            // units straight above the origin. Theta then advances 5 radians for the next
            // particle.
            particle.X = OriginX + (float) (Radius*Math.Sin(theta));
            particle.Y = OriginY + (float) (Radius*Math.Cos(theta));
            theta += 5;


            lastParticleEmission = TimeManager.CurrentTime;
        }

        // Walks backwards so that removing an element does not skip the one after it.
        for (var i = _particles.Count - 1; i >= 0; i--)
        {
            var particle = _particles[i];
            if (particle.Life < particle.GetTimeToLive())
            {
                _particles.Remove(particle);
                particle.Destroy();
            }
            else if (yinAndYang)
            {
                particle.X = OriginX + (float) (Radius*Math.Sin(theta));
                particle.Y = OriginY + (float) (Radius*Math.Cos(theta));
                theta += 0.1f;
            }


            particle.GetVisual().Alpha -= Speed;
            particle.Flow();
        }
    }

    public void ClearParticles()
    {
        for (var i = _particles.Count - 1; i >= 0; i--)
        {
            var particle = _particles[i];
            _particles.Remove(particle);
            particle.Destroy();
        }
    }
}
